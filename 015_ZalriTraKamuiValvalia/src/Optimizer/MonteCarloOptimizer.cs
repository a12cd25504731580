/*
 * Produces randomized variants of a scheduling network for a Monte Carlo search. Each trial starts
 * from a clone of the seed and gets a fresh random priority order over its activities. When
 * requested, each plain resource requirement is also moved to a new skill whose alternatives are
 * shuffled. Initialize must run before trials, because it builds the skill lookup that
 * SetRandomAlternativeResources reads. Priorities are random but respect precedence: forward mode
 * numbers predecessors first, backward mode numbers successors first, and the remaining mode
 * applies each activity's own direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.Sayaka;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia.Optimizer
{
    internal class MonteCarloOptimizer : OptimizerBase
    {
        /// <summary>
        /// Maps each seed skill's equivalent resource to that skill. Initialize sets it, and it
        /// stays null unless alternative resources are being randomized.
        /// </summary>
        protected IDictionary<IResource, ValvaliaSkill> skillDictionary;
        protected override ValvaliaNetwork GenerateNetworkForTrial(ValvaliaNetwork seedNetwork, bool isAlternativeResourceTarget)
        {
            var network = seedNetwork.Clone();
            SetRandomPriorities(random, network);
            if (isAlternativeResourceTarget)  SetRandomAlternativeResources(random, network, skillDictionary);

            return network;
        }

        protected override void Initialize(ValvaliaNetwork seedNetwork, int trials, bool initialPrioirty = false, bool isAlternativeResourceTarget = false)
        {
            // ToDictionary needs EquivalentResource values to be distinct, so two skills sharing
            // one would throw here.
            skillDictionary = isAlternativeResourceTarget ? seedNetwork.Skills.ToDictionary(skl => skl.EquivalentResource) : null;
        }

        protected void SetRandomAlternativeResources(Random random, ValvaliaNetwork network, IDictionary<IResource, ValvaliaSkill> skillDictionary)
        {
            int resKey = 0;
            foreach (var oldReq in network.Requirements.Where(req => req.Resource.ResType == ResType.Resource))
            {
                // Each requirement of ResType Resource needs a matching key here, because the
                // dictionary indexer throws for a missing one.
                var oldSkill = skillDictionary[oldReq.Resource];

                // The counter restarts on each call, so each network's first rerouted requirement
                // gets r0001 and the next gets r0002. Every matching requirement gets its own new
                // resource, even when several shared the old one.
                var newResource = new ValvaliaResource("r" + (++resKey).ToString("0000"), "", oldReq.Resource.Cost, oldReq.Resource.Calendar, false, true);

                var priority = 0;
                // Shuffles by sorting on a random key, then numbers the alternatives 1, 2, 3 in
                // the shuffled order. The captured counter advances as the lazy sequence is
                // enumerated. Quantity and duration ratios carry over unchanged.
                var newAlternatives = oldSkill.Alternatives.OrderBy(alt => random.Next()).Select(alt => new ValvaliaAlternativeResource(alt.Resource, ++priority, alt.QtyRatio, alt.DurationRatio));

                var newSkill = new ValvaliaSkill(newResource, newAlternatives);

                oldReq.SetResource(newResource);
                network.Resources.Add(newResource);
                network.Skills.Add(newSkill);
            }
        }

        protected void SetRandomPriorities(Random random, ValvaliaNetwork network)
        {
            int priority = 0;

            // Activities with a compulsory start or finish are fixed at priority 0 and never join
            // the random ordering. The rest get 1, 2, 3 in the order they are picked.
            var defineds = network.Activities.GetAll().Where(act => act.CompulsoryStart.HasValue || act.CompulsoryFinish.HasValue);

            defineds.ToList().ForEach(act => act.Priority = 0);

            var done = new HashSet<IActivity>(defineds);

            // Fixed activities are left out of this list, so a constraint linking to one never
            // holds a pick back.
            var remainings = network.Activities.GetAll().Where(act => !done.Contains(act)).ToList();

            if (network.SchedulingOptions.Direction == ScheduleDirection.Forward)
            {
                // Maps each activity to the constraints in which it is the successor, that is, its
                // incoming links.
                var preceders = network.Constraints.ToLookup(cons => cons.SucceedingActivity).ToDictionary(group => group.Key);
                while (remainings.Any())
                {
                    // Starts from a random unnumbered activity and walks back along unnumbered
                    // predecessors until only activities free to be numbered remain. This gives a
                    // random order in which predecessors come first. With A→B→C, starting at C
                    // gives {B}, then {A}, so A gets 1. The walk ends only if the remaining
                    // constraints form no cycle.
                    var candidates = new List<ValvaliaActivity> { remainings[random.Next(remainings.Count)] };

                    while(true)
                    {
                        var needPrecedings = candidates.Where(act => preceders.ContainsKey(act) && preceders[act].Any(cons => remainings.Contains(cons.PrecedingActivity)));
                        
                        if (!needPrecedings.Any()) break;

                        // ToList materializes the matches first, because the query is lazy over
                        // candidates and changing the list during enumeration would throw.
                        needPrecedings.ToList().ForEach(act =>
                        {
                            candidates.Remove(act);
                            // Only predecessors that are still unnumbered are added here, so no
                            // numbered entry can be chosen on the following line.
                            candidates.AddRange(preceders[act].Where(cons => remainings.Contains(cons.PrecedingActivity)).Select(cons => (ValvaliaActivity)cons.PrecedingActivity).ToList());
                        });
                    }

                    // The same activity can appear more than once when two candidates share a
                    // predecessor, which raises its chance of being picked.
                    var act = candidates[random.Next(candidates.Count)];
                    act.Priority = ++priority;
                    // Removing it frees its successors to become candidates on later passes.
                    remainings.Remove(act);
                }
            }
            else if (network.SchedulingOptions.Direction == ScheduleDirection.Backward)
            {
                // Mirrors the forward case: this maps each activity to the constraints in which it
                // precedes, so unnumbered successors are numbered first.
                var succeeders = network.Constraints.ToLookup(cons => cons.PrecedingActivity).ToDictionary(group => group.Key);
                while (remainings.Any())
                {
                    var candidates = new List<ValvaliaActivity> { remainings[random.Next(remainings.Count)] };

                    while (true)
                    {
                        var needSuccessings = candidates.Where(act => succeeders.ContainsKey(act) && succeeders[act].Any(cons => remainings.Contains(cons.SucceedingActivity)));

                        if (!needSuccessings.Any()) break;

                        needSuccessings.ToList().ForEach(act =>
                        {
                            candidates.Remove(act);
                            candidates.AddRange(succeeders[act].Where(cons => remainings.Contains(cons.SucceedingActivity)).Select(cons => (ValvaliaActivity)cons.SucceedingActivity).ToList());
                        });
                    }

                    var act = candidates[random.Next(candidates.Count)];
                    act.Priority = ++priority;
                    remainings.Remove(act);
                }
            }
            else
            {   //FCFS

                // Both lookups are needed because each activity is ordered by its own direction.
                var preceders = network.Constraints.ToLookup(cons => cons.SucceedingActivity).ToDictionary(group => group.Key);
                var succeeders = network.Constraints.ToLookup(cons => cons.PrecedingActivity).ToDictionary(group => group.Key);

                while (remainings.Any())
                {
                    var candidates = new List<ValvaliaActivity> { remainings[random.Next(remainings.Count)] };

                    while (true)
                    {
                        // A forward activity waits only for unnumbered forward predecessors, and a
                        // backward one only for unnumbered backward successors. Links to
                        // activities of the other direction do not hold it back.
                        var needPrecedings = candidates
                            .Where(act => act.Direction == Direction.Forward
                                        ? (preceders.ContainsKey(act) && preceders[act].Any(con => remainings.Contains(con.PrecedingActivity) && con.PrecedingActivity.Direction == Direction.Forward))
                                        : (succeeders.ContainsKey(act) && succeeders[act].Any(con => remainings.Contains(con.SucceedingActivity) && con.SucceedingActivity.Direction == Direction.Backward)));

                        if (!needPrecedings.Any()) break;

                        needPrecedings.ToList().ForEach(act =>
                        {
                            candidates.Remove(act);

                            // Once held back, the activity is replaced by all its unnumbered
                            // predecessors or successors, of either direction, and each is checked
                            // again under its own rule.
                            if (act.Direction == Direction.Forward)
                                candidates.AddRange(preceders[act].Where(cons => remainings.Contains(cons.PrecedingActivity)).Select(cons => (ValvaliaActivity)cons.PrecedingActivity).ToList());
                            else
                                candidates.AddRange(succeeders[act].Where(cons => remainings.Contains(cons.SucceedingActivity)).Select(cons => (ValvaliaActivity)cons.SucceedingActivity).ToList());
                        });
                    }

                    var act = candidates[random.Next(candidates.Count)];
                    act.Priority = ++priority;
                    remainings.Remove(act);
                }
            }
        }

        /// <summary>
        /// One instance per optimizer feeds every random choice made for every trial.
        /// </summary>
        protected Random random = new Random();
    }
}
