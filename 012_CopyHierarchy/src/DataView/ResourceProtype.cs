namespace CopyHierarchy.DataView {
    /// <summary>
    /// Whether resource amounts are shown per level or as a total.
    /// </summary>
    public enum ResourceProtype {
        Level,
        Total,
        Unit = Level // the name ResourceBarItem uses for the per-unit (level) quantity
    }
}
