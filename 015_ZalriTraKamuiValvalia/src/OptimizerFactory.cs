/*
 * Creates a new optimizer instance for the requested type on every call.
 */
using ZalriTra.Kamui.Valvalia.Optimizer;

namespace ZalriTra.Kamui.Valvalia
{
    class OptimizerFactory
    {
        internal static IOptimizer GetOptimizer(OptimizerType type) 
        {
            switch (type)
            {
                case OptimizerType.MonteCarlo:
                    return new MonteCarloOptimizer();
                case OptimizerType.Genetic:
                    return new GeneticOptimizer();
                // Unrecognised type values fall back to Monte Carlo rather than failing.
                default:
                    return new MonteCarloOptimizer();
            }
        }

    }
}
