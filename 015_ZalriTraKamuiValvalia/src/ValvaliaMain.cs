/*
 * Drives an interactive run. It loads a KZD document from a folder, converts it to a
 * ValvaliaNetwork, shows a dialog, then branches on the ProcessDirection left on the network.
 * Depending on that choice, it saves only the scheduling options, runs the Sayaka scheduler and
 * writes results back, or writes results to a fresh temporary .kzd file and opens it. SkillEdit
 * follows the same load path for editing resources.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Kouteizu.IO;
using ZalriTra.Kamui.Valvalia.KzdAccess;
using ZalriTra.Kamui.Sayaka.Exceptions;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;

namespace ZalriTra.Kamui.Valvalia
{
	using System.Windows.Forms;

	class ValvaliaMain
	{
		internal ExitCode KamuiSchedule(string csvFolder,string nodeId)
		{
			var document = new KZDocument();
			var kzCommand = new KZCommand(document);

			kzCommand.LoadDocument(csvFolder, false);
			var kzdNetwork = KzdNetwork.LoadFromKzd(kzCommand, nodeId);

			ValvaliaNetwork valvaliaNetwork = ValvaliaKzdConverter.KzdToValvalia(kzdNetwork);

			using (ParameterDialog kamuiDialog = new ParameterDialog(valvaliaNetwork))
			{
				kamuiDialog.ShowDialog();
				// The switch reads the network handed back by the dialog, with its
				// ProcessDirection and options.
				valvaliaNetwork = kamuiDialog.Network;
			}
			switch (valvaliaNetwork.ProcessDirection)
			{
				case ProcessDirection.Cancel:
					// Answering No keeps the options: they are serialized into the document and
					// saved to csvFolder. Yes returns without saving anything.
					if (MessageBox.Show("スケジューリングオプションも破棄しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
						== DialogResult.No)
					{
						kzdNetwork.SetSchedulingOptions(document, valvaliaNetwork.SchedulingOptions.Serialize());
						kzCommand.SaveDocument2(StorageIOFactory.GetStorageIO(csvFolder), csvFolder, false, false, false, false);
					}
					return ExitCode.Normal;
				case ProcessDirection.Schedule:
					// RunSayaka reports a scheduler error itself, and the error does not stop the
					// save that follows.
					RunSayaka(valvaliaNetwork);
					return SaveResults(csvFolder, document, kzCommand, kzdNetwork, valvaliaNetwork);
				case ProcessDirection.Save:
				case ProcessDirection.SaveGroupNotes:
					return SaveResults(csvFolder, document, kzCommand, kzdNetwork, valvaliaNetwork);
				case ProcessDirection.ScheduleWithNewKouteizu:
				case ProcessDirection.SaveWithNewKouteizu:
					// The options go into the document before results are written, so the
					// temporary file carries them whether or not the user also saves them to
					// csvFolder.
					kzdNetwork.SetSchedulingOptions(document, valvaliaNetwork.SchedulingOptions.Serialize());
					if (MessageBox.Show("スケジューリングオプションを元の工程'sにも保存しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
						== DialogResult.Yes)
					{
						kzCommand.SaveDocument2(StorageIOFactory.GetStorageIO(csvFolder), csvFolder, false, false, false, false);
					}
					if (valvaliaNetwork.ProcessDirection == ProcessDirection.ScheduleWithNewKouteizu)
					{
						RunSayaka(valvaliaNetwork);
					}
					var tempPath = GetTemporaryPath();
					var returnValue = SaveResults(tempPath, document, kzCommand, kzdNetwork, valvaliaNetwork);
					// Opens the new file through the shell; the exit code is the one from
					// SaveResults.
					System.Diagnostics.Process.Start(tempPath);
					return returnValue;
				default:
					return ExitCode.Normal;
			}
		}

		internal ExitCode SkillEdit(string csvFolder)
		{
			var kzCommand = new KZCommand(new KZDocument());

			kzCommand.LoadDocument(csvFolder, false);
			var kzdNetwork = KzdNetwork.LoadFromKzd(kzCommand, null);

			ValvaliaNetwork valvaliaNetwork = ValvaliaKzdConverter.KzdToValvalia(kzdNetwork);

			using (var kamuiDialog = new RealResourcesDialog(valvaliaNetwork, kzdNetwork.KzdResources))
			{
				kamuiDialog.ShowDialog();
			}
			// Only a Save direction writes the edited resources; any other value returns Normal
			// with nothing written.
			if (valvaliaNetwork.ProcessDirection == ProcessDirection.Save)
			{
				return SaveResources(csvFolder, kzCommand, kzdNetwork.KzdResources);
			}

			return ExitCode.Normal;
		}


		private void RunSayaka(ValvaliaNetwork valvaliaNetwork)
		{
			var sayaka = valvaliaNetwork.CreateSayaka(true);

			// Only SayakaApplicationException and OutOfMemoryException are caught and shown; other
			// exceptions reach the caller.
			try
			{
				valvaliaNetwork.Run(sayaka, null);
			}
			catch (SayakaApplicationException exception)
			{
				SayakaExceptionHandling(valvaliaNetwork, exception);
			}
			catch (OutOfMemoryException)
			{
				MessageBox.Show("問題が大き過ぎてメモリが不足しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void SayakaExceptionHandling(ValvaliaNetwork valvaliaNetwork, SayakaApplicationException exception)
		{
			MessageBox.Show(valvaliaNetwork.SayakaExceptionHandling(exception), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			// The exit code is kept on the network as ValvaliaStatus; the value returned from
			// SaveResults does not include it.
			valvaliaNetwork.ValvaliaStatus = ExceptionHandler.GetExitCode(exception);
		}

		protected string GetTemporaryPath()
		{
			// Tries at most 10 random names in the temp folder with a .kzd extension and returns
			// the first one that does not exist. The file is not created here.
			for (var count = 10; count > 0; -- count)
			{
				var path = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), "kzd"));

				if (!File.Exists(path))
				{
					return path;
				}
			}
			throw new IOException("未使用ファイル名取得失敗");
		}

		private ExitCode SaveResults(string csvFolder, KZDocument kzDocument, KZCommand kzCommand, KzdNetwork kzdNetwork, ValvaliaNetwork valvaliaNetwork)
		{
			ExitCode returnValue = ExitCode.Normal;

			// A non-null OnlyDisplayActivities takes this branch. Error activities are added to
			// it, everything else is greyed out, and SaveToKzd is not called.
			if (valvaliaNetwork.OnlyDisplayActivities != null)
			{
				FindAllErrors(valvaliaNetwork);
				ValvaliaKzdConverter.GreyOutExcept(valvaliaNetwork.OnlyDisplayActivities, kzdNetwork, kzDocument);
				returnValue = ExitCode.DataError;
			}
			else
			{
				ValvaliaKzdConverter.SaveToKzd(kzdNetwork, valvaliaNetwork, kzDocument, kzCommand);
				var failedActivities = valvaliaNetwork.GetFailedActivities();
				if (failedActivities.Any())
				{
					if (MessageBox.Show("配置不能バーがありました。該当バーだけを表示しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						ValvaliaKzdConverter.GreyOutExcept(new ValvaliaActivityLibrarian(failedActivities), kzdNetwork, kzDocument);
					}
					// The result is DataError whether or not the user chose to grey out the rest.
					returnValue = ExitCode.DataError;
				}
			}
			// Both branches end here, so the document is saved to csvFolder in every case.
			kzCommand.SaveDocument2(StorageIOFactory.GetStorageIO(csvFolder), csvFolder, false, false, false, false);
			return returnValue;
		}

		protected void FindAllErrors(ValvaliaNetwork valvaliaNetwork)
		{
			var lookup = valvaliaNetwork.Requirements.ToLookup(req => req.Activity);

			foreach (var activityRequirements in lookup)
			{
				// An activity is added when it needs two or more Complex resources. It is also
				// added with exactly one Complex plus any Day or Boolean resource, or a DrumLabel
				// resource with the CalendarResource profile. Example: one Complex and one Day is
				// added, while one Complex alone is skipped.
				if (activityRequirements.Any(req => req.Resource.ResType == Sayaka.Models.ResType.Complex))
				{
					if (activityRequirements.Count(req => req.Resource.ResType == Sayaka.Models.ResType.Complex) <= 1)
					{
						if (!activityRequirements.Any(req =>
							req.Resource.ResType == Sayaka.Models.ResType.Day || req.Resource.ResType == Sayaka.Models.ResType.Boolean)
								&& !activityRequirements.Any(req =>
									req.Resource.ResType == Sayaka.Models.ResType.DrumLabel && req.ProType == RequirementProfile.CalendarResource)
							)
						{
							continue;
						}
					}
					var activity = activityRequirements.Key;
					var activityId = activity.ToString();

					// A miss in Get also sets OnlyDisplayActivities.Fault. The entry added comes
					// from valvaliaNetwork.Activities under the same id.
					if (valvaliaNetwork.OnlyDisplayActivities.Get(activityId) == null)
					{
						valvaliaNetwork.OnlyDisplayActivities.Add(valvaliaNetwork.Activities.Get(activityId));
					}
				}
			}
		}

		private ExitCode SaveResources(string csvFolder, KZCommand kzCommand, IEnumerable<KzdResource> kzdResources)
		{
			// Resource codes are written into the loaded document before it is saved back to the
			// same folder.
			KzdResource.UpdateResourceCodeDocument(kzCommand.Document, kzdResources);
			kzCommand.SaveDocument2(StorageIOFactory.GetStorageIO(csvFolder), csvFolder, false, false, false, false);
			return ExitCode.Normal;
		}
	}
}
