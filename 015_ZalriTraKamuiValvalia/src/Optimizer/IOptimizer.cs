using System;
using ZalriTra.Kamui.Sayaka;

namespace ZalriTra.Kamui.Valvalia.Optimizer
{
    /// <summary>
    /// Searches activity priorities (and alternatives) for the network that evaluates lowest.
    /// </summary>
    internal interface IOptimizer
    {
        void SetSayakaEvaluator(Func<IScheduler, decimal> evaluator);
        void SetValvaliaEvaluator(Func<ValvaliaNetwork, decimal> evaluator);
        ValvaliaNetwork Run(ValvaliaNetwork seedNetwork, int trials, bool initialPrioirty = false, bool isAlternativeResourceTarget = false);
        void SetOptions(object options);
    }
}
