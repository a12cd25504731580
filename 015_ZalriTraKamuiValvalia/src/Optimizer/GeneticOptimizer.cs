/*
 * Extends MonteCarloOptimizer with a pool of at most SpecimenNumber evaluated networks, where a
 * lower evaluation is better because a full pool replaces its highest entry only with a lower one.
 * Until the pool is full, trial networks come from the base class. After that, each trial clones
 * one roulette-picked parent and resets every activity's Priority, either from the schedule order
 * of one of two parents, switching between them at random crossover points, or from a random
 * mutation. SetOptions must be called first, because pool size and ratios are otherwise zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.Optimizer {
    /// <summary>
    /// 遺伝的アルゴリズムで納期遵守のための最適化を行う
    /// </summary>
    internal class GeneticOptimizer : MonteCarloOptimizer {
        /// <summary>
        /// 保持する個体数
        /// </summary>
        protected int SpecimenNumber { get; private set; }

        /// <summary>
        /// 交叉で親を交換する確率の分母
        /// </summary>
        protected int CrossRatio { get; private set; }

        /// <summary>
        /// 突然変異が起こる確率の分母
        /// 0以下なら行われない
        /// </summary>
        protected int MutationRatio { get; private set; }

        /// <summary>
        /// オプションを指定する
        /// </summary>
        /// <param name="options">個体数、交叉比率、突然変異率のTuple</param>
        public override void SetOptions(Object options) {
            // Tuple<int, int, int>を受け取る仕様とする
            if (options is Tuple<int, int, int>) {
                // Item1 is the pool size, Item2 the crossover denominator and Item3 the mutation
                // denominator; (20, 5, 100) means a 1 in 5 chance of switching parents and a 1 in
                // 100 chance of mutation per activity.
                Tuple<int, int, int> convertedOptions = options as Tuple<int, int, int>;

                SpecimenNumber = convertedOptions.Item1;
                CrossRatio = convertedOptions.Item2;
                MutationRatio = convertedOptions.Item3;
                return;
            }

            throw new ArgumentException("Unsupported options.", nameof(options));
        }
        
        /// <summary>
        /// 評価済みネットワークを個体として登録する
        /// </summary>
        /// <param name="network">ネットワーク</param>
        /// <param name="evaluation">評価</param>
        protected override void InformEvaluation(ValvaliaNetwork network, decimal evaluation) {
            // Fill phase: every evaluation is accepted until the pool reaches SpecimenNumber.
            if (Specimens.Count() < SpecimenNumber) {
                Specimens.Add(new Specimen(network, evaluation));
            }
            else {
                // Only a strictly lower evaluation replaces the current highest; ties and higher
                // values are discarded.
                Specimen maxEvaluatedSpecimen = Specimens.OrderByDescending(sta => sta.Evaluation).First();
                if (maxEvaluatedSpecimen.Evaluation > evaluation) {
                    Specimens.Remove(maxEvaluatedSpecimen);
                    Specimens.Add(new Specimen(network, evaluation));
                }
            }
        }

        /// <summary>
        /// Pairs a network with its evaluation; both are fixed at construction.
        /// </summary>
        protected class Specimen {
            internal ValvaliaNetwork Network { get; }
            internal decimal Evaluation { get; }
            internal Specimen(ValvaliaNetwork network, decimal evaluation) {
                Network = network;
                Evaluation = evaluation;
            }
            public override string ToString() {
                return Evaluation.ToString() + ":" + Network.ToString();
            }
        }
        /// <summary>
        /// Unordered pool; selection and replacement sort it on each call.
        /// </summary>
        protected List<Specimen> Specimens { get; set; } = new List<Specimen>();

        /// <summary>
        /// 試行用ネットワークを生成する
        /// 保持する個体から、交叉と突然変異で今回試すネットワークを生成
        /// </summary>
        /// <param name="seedNetwork">世代書き換えのもとになったネットワーク</param>
        /// <param name="isAlternativeResourceTarget">代替リソース操作対象かどうか</param>
        protected override ValvaliaNetwork GenerateNetworkForTrial(ValvaliaNetwork seedNetwork, bool isAlternativeResourceTarget) {
            // Until the pool is full, trials come from the base class's generator.
            if (Specimens.Count < SpecimenNumber) {
                return base.GenerateNetworkForTrial(seedNetwork, isAlternativeResourceTarget);
            }

            Specimen firstParent = RouletteSelection();
            Specimen secondParent = RouletteSelection();
            // The child starts as a clone of the first parent, and the loop then overwrites every
            // activity's priority.
            ValvaliaNetwork childNetwork = firstParent.Network.Clone();
            bool fathersGene = true;
            foreach (ValvaliaActivity activity in childNetwork.Activities.GetAll()) {
                // 突然変異が起こる場合は突然変異
                if (MutationRatio > 0 && random.Next(MutationRatio) == 0) {
                    activity.Priority = random.Next(childNetwork.Activities.GetAll().Count());
                }
                else {
                    // 交叉が起こる場合、親を交換
                    if (random.Next(CrossRatio) == 0) {
                        // The switch persists, so genes come in runs along the enumeration order;
                        // Random.Next(1) is always 0, so a CrossRatio of 1 switches at every
                        // activity.
                        fathersGene = !fathersGene;
                    }
                    Specimen parent = fathersGene ? firstParent : secondParent;
                    // The parent's schedule order for the same activity ID becomes the child's
                    // priority.
                    activity.Priority = parent.Network.Activities.Get(activity.ActivityId).ActivityResult.ScheduleOrder;
                }
            }
            return childNetwork;
        }

        /// <summary>
        /// Maps a uniform draw to a rank biased toward low evaluations; with SpecimenNumber 10, a
        /// draw of 0.5 gives sqrt(221)/2 ≈ 7.43, rounded to 7, index 3, and 0.9 gives ≈ 9.96,
        /// rounded to 10, index 0.
        /// </summary>
        protected Specimen RouletteSelection() {
            double random1 = random.NextDouble();
            int index = SpecimenNumber -
                Convert.ToInt32(Math.Sqrt(random1 * 4 * SpecimenNumber * (SpecimenNumber + 1) + 1) / 2);
            // Ascending sort, so index 0 is the best, lowest-evaluated specimen.
            return Specimens.OrderBy(stl => stl.Evaluation).ElementAt(index);
        }
    }
}
