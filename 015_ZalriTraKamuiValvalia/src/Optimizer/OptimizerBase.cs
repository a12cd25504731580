/*
 * Runs a parallel random search for the network with the lowest evaluation. Run schedules and
 * scores a clone of the seed as the first best. For each trial it asks the subclass for a new
 * network, schedules it with the ascending-priority comparison, scores it with whichever evaluator
 * is set, and keeps it only if it scores strictly lower. An evaluator must be set before Run,
 * because scoring the seed throws otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalriTra.Kamui.Sayaka;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.Optimizer
{
    internal abstract class OptimizerBase : IOptimizer
    {
        /// <summary>
        /// The first scores a run through its scheduler, the second through the network itself. At
        /// least one must be set before Run.
        /// </summary>
        private Func<IScheduler, decimal> SayakaEvaluator;
        private Func<ValvaliaNetwork, decimal> ValvaliaEvaluator;

        protected abstract ValvaliaNetwork GenerateNetworkForTrial(ValvaliaNetwork seedNetwork, bool isAlternativeResourceTarget);
        protected abstract void Initialize(ValvaliaNetwork seedNetwork, int trials, bool initialPrioirty = false, bool isAlternativeResourceTarget = false);

        public void SetSayakaEvaluator(Func<IScheduler, decimal> evaluator)
        {
            SayakaEvaluator = evaluator;
        }

        public void SetValvaliaEvaluator(Func<ValvaliaNetwork, decimal> evaluator)
        {
            ValvaliaEvaluator = evaluator;
        }

        public ValvaliaNetwork Run(ValvaliaNetwork seedNetwork, int trials, bool initialPrioirty = false, bool isAlternativeResourceTarget = false)
        {
            // Runs first so that subclass state, such as a skill lookup, is ready before any trial
            // is generated.
            Initialize(seedNetwork, trials, initialPrioirty, isAlternativeResourceTarget);

            // 優先順位の昇順で比較
            Comparison<IActivityPrioritization> prioritizationComparison = (x, y) => x.Priority.CompareTo(y.Priority);

            // Seedの評価
            var baseNetwork = seedNetwork.Clone();
            var sayaka = baseNetwork.CreateSayaka(false);

            // The seed uses priority ordering only when initialPrioirty is true, while trials
            // always use it.
            baseNetwork.Run(sayaka, initialPrioirty ? prioritizationComparison : null);

            // With zero trials, or no trial scoring strictly lower, Run returns this scheduled
            // seed clone.
            var bestNetwork = baseNetwork.Clone();
            var bestEvaluation = Evaluate(baseNetwork, sayaka);

            IDictionary<IResource, ValvaliaSkill> skillDictionary = null;

            if(isAlternativeResourceTarget)
                skillDictionary = seedNetwork.Skills.ToDictionary(skl => skl.EquivalentResource);

            // トライアル
            var locker = new object();
            Parallel.For(0, trials, i =>
            {
                // Every trial is built from the original seed rather than the current best, so
                // trials are independent samples.
                var trialNetwork = GenerateNetworkForTrial(seedNetwork, isAlternativeResourceTarget);

                var trialSayaka = trialNetwork.CreateSayaka(false);
                trialNetwork.Run(trialSayaka, prioritizationComparison);

                var evaluation = Evaluate(trialNetwork, trialSayaka);

                // The lock keeps the compare-and-replace of the best pair consistent across
                // threads and makes InformEvaluation calls run one at a time.
                lock (locker)
                {
                    // Ties keep the current best, so among equal lower scores the winner depends
                    // on which thread reaches the lock first.
                    if (bestEvaluation > evaluation) // 最小評価値が最適化の要件と想定する
                    {
                        bestEvaluation = evaluation;
                        bestNetwork = trialNetwork.Clone();
                    }

                    InformEvaluation(trialNetwork, evaluation);
                }
            });

            return bestNetwork;
        }

        /// <summary>
        /// Run calls this for the seed before any trial, so a missing evaluator fails before trials
        /// start.
        /// </summary>
        protected decimal Evaluate(ValvaliaNetwork network, IScheduler sayaka)
        {
            // A SayakaEvaluator takes precedence over an ValvaliaEvaluator when both are set.
            if (SayakaEvaluator != null)
                return SayakaEvaluator(sayaka);
            else if (ValvaliaEvaluator != null)
                return ValvaliaEvaluator(network);
            else
                throw new InvalidOperationException("No evaluator is set.");
        }

        /// <summary>
        /// Hook for subclasses; the base ignores the options.
        /// </summary>
        public virtual void SetOptions(object options)
        {
        }

        /// <summary>
        /// Hook called with every trial's network and score while the lock is held.
        /// </summary>
        protected virtual void InformEvaluation(ValvaliaNetwork network, decimal evaluation)
        { }
    }
}
