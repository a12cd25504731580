/*
 * Perturbs activity durations for simulation. GenerateRandomNetwork copies a network and
 * multiplies each duration by variance raised to a standard normal draw, so the factor is
 * log-normal around 1. Normal draws use the Box–Muller method, which yields two values per pair of
 * uniform draws. The second value is kept in fields and returned on the next call.
 */
using System;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.Simulator
{
    internal class PlanSimulator
    {
        //正規乱数算出用信号
        private Random random = new Random();                   //一様乱数発生器
        private Boolean ready = true;

        private double rootMinus2LogAlpha;  //√(-2 * log(α))
        private double beta2Pi;             //β * 2π

        /// <summary>
        /// ネットワークの作業時間をランダムで生成する
        /// </summary>
        internal ValvaliaNetwork GenerateRandomNetwork(ValvaliaNetwork sourceNetwork, double variance)
        {
            var randomNetwork = new SimulatorNetwork(sourceNetwork);
            foreach (var activity in randomNetwork.Activities.GetAll())
            {
                // Works on the copy's own activities, so source durations stay as they were.
                // Variance 1 leaves every duration unchanged.
                activity.Duration = RandomDuration(activity.Duration, variance);
            }
            return randomNetwork;
        }

        private TimeSpan RandomDuration(TimeSpan duration, double variance)
        {
            var unitNormalRnd = NormalDistribution();
            var randRatio = Math.Pow(variance, unitNormalRnd);
            // Example: 60 minutes with variance 2 and a draw of 0.5 gives 2^0.5 ≈ 1.414, or 84.85,
            // which becomes 85 minutes. Convert.ToInt32 rounds ties to even, drops seconds, and
            // throws OverflowException beyond int range.
            var minutes = Convert.ToInt32(duration.TotalMinutes * randRatio);
            return new TimeSpan(0, minutes, 0);
        }

        private double NormalDistribution()
        {
            // The first call flips this to false and draws a new pair, returning the sine value.
            // The next call returns the cosine value from the same pair.
            ready = !ready;
            if (!ready)
            {
                this.rootMinus2LogAlpha = Math.Sqrt(-2.0 * Math.Log(this.random.NextDouble()));
                this.beta2Pi = this.random.NextDouble() * Math.PI * 2;
                return this.rootMinus2LogAlpha * Math.Sin(this.beta2Pi);
            }
            return this.rootMinus2LogAlpha * Math.Cos(this.beta2Pi);
        }
    }
}
