namespace ZalriTra.TrendCurve.Util {
    /// <summary>
    /// How serious a MessageWithLevel is. None is the result of a computation that went well.
    /// </summary>
    public enum MessageLevel {
        None,
        Error
    }
}
