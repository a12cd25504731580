namespace ZalriTra.Kamui.Valvalia
{
	/// <summary>
	/// The process exit code of a run (1 is taken by the bad-arguments and error-file exits).
	/// </summary>
	internal enum ExitCode
	{
		Normal = 0,
		DataError = 2,
		ScheduleUnplacedError = 3,
	}

	/// <summary>
	/// What the dialog leaves for the main program to do. ScheduleNew and AddNew are the dialog's
	/// names for the two "new chart" directions.
	/// </summary>
	internal enum ProcessDirection
	{
		None,
		Cancel,
		Schedule,
		Save,
		SaveGroupNotes,
		ScheduleWithNewKouteizu,
		SaveWithNewKouteizu,
		ScheduleNew = ScheduleWithNewKouteizu,
		AddNew = SaveWithNewKouteizu,
	}
}
