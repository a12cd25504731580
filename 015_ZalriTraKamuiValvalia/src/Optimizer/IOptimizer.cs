namespace ZalriTra.Kamui.Valvalia.Optimizer
{
    /// <summary>
    /// Searches activity priorities (and alternatives) for the network that evaluates lowest.
    /// </summary>
    internal interface IOptimizer
    {
    }
}
