namespace CopyHierarchy.DataView {
    /// <summary>
    /// Whether resource amounts are shown per level or as a total.
    /// </summary>
    public enum ResourceProtype {
        Level,
        Total
    }
}
