namespace CopyHierarchy.DataView
{
    /// <summary>Minutes of the units durations are shown in.</summary>
    public static class Unit
    {
        public const int Day = 1440;
    }
}
