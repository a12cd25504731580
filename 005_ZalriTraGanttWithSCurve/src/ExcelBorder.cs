namespace ZalriTra.GanttWithSCurve {
    /// <summary>
    /// Border weights ExcelHelper draws; None draws no line.
    /// </summary>
    public enum ExcelBorder {
        None,
        HairLine,
        Thin,
        Medium,
        Thick
    }
}
