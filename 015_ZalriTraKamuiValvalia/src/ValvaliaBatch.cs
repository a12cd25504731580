/*
 * Runs one batch scheduling pass. It loads an input document, converts it to a scheduling network,
 * sets its options, runs the scheduler, writes an output document and returns an exit code.
 * Failures while loading input, loading options or saving output are written to errorWriter and
 * return DataError at once. A scheduler exception is reported but does not stop processing, so the
 * output is still saved. When OnlyDisplayActivities is set, FindAllErrors checks requirement
 * combinations and the output greys out other activities instead of receiving schedule results.
 */
using System;
using System.IO;
using System.Linq;
using Kouteizu.IO;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.Kamui.Valvalia.KzdAccess;
using ZalriTra.Kamui.Sayaka.Exceptions;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
    class ValvaliaBatch : ValvaliaMain
    {
        internal ExitCode KamuiSchedule(string optionFile, string inFile, string outFile, StreamWriter errorWriter)
        {
            var kzd = new KZDocument();
            var kzCommand = new KZCommand(kzd);
            KzdNetwork kzdNetwork;

            try
            {
                kzCommand.LoadDocument(inFile, false);
            }
            catch (Exception ex)
            {
                errorWriter.WriteLine("入力工程'sファイルのオープンに失敗しました。");
                errorWriter.WriteLine(ex.Message);
                return ExitCode.DataError;
            }

            kzdNetwork = KzdNetwork.LoadFromKzd(kzCommand, null);
            var valvaliaNetwork = ValvaliaKzdConverter.KzdToValvalia(kzdNetwork);

            // With "-embed", options already set on the converted network are kept, and defaults
            // are created only when none came with it.
            if (optionFile == "-embed")
            {
                if (valvaliaNetwork.SchedulingOptions == null)
                {
                    valvaliaNetwork.SchedulingOptions = new SchedulingOptions();
                }
            } else
            {
                try
                {
                    valvaliaNetwork.SchedulingOptions = SchedulingOptions.Load(optionFile);
                }
                catch (Exception ex)
                {
                    errorWriter.WriteLine("スケジューリングオプションファイルの読み取りに失敗しました。");
                    errorWriter.WriteLine(ex.Message);
                    return ExitCode.DataError;
                }
            }
            
            var scheduler = valvaliaNetwork.CreateSayaka(true);
            // Only SayakaApplicationException is caught here; any other exception propagates out
            // of this method without writing output.
            try
            {
                valvaliaNetwork.Run(scheduler, null);
            }
            catch (SayakaApplicationException ex)
            {
                ExceptionHandler.HandleException(ex, valvaliaNetwork, errorWriter);
                // No return here, so the output document is still saved and this status is
                // returned unless a later step overwrites it.
                valvaliaNetwork.ValvaliaStatus = ExitCode.DataError;
            }
            // Try to catch possible errors
            if (valvaliaNetwork.OnlyDisplayActivities != null)
            {
                // FindAllErrors may add activities to OnlyDisplayActivities, so it must run before
                // GreyOutExcept reads that set.
                FindAllErrors(valvaliaNetwork, errorWriter);
                ValvaliaKzdConverter.GreyOutExcept(valvaliaNetwork.OnlyDisplayActivities, kzdNetwork, kzd);
            } else
            {
                // Schedule results are written back to the document only in this branch.
                ValvaliaKzdConverter.SaveToKzd(kzdNetwork, valvaliaNetwork, kzd, kzCommand);
                var failedActivities = valvaliaNetwork.GetFailedActivities();
                if (failedActivities.Any())
                {
                    ValvaliaKzdConverter.GreyOutExcept(new ValvaliaActivityLibrarian(failedActivities),
                        kzdNetwork, kzd);
                    errorWriter.WriteLine("配置不能バーがありました。該当バーを表示します。");
                    // This assignment replaces a DataError set after a scheduler exception, so
                    // that run returns ScheduleUnplacedError when failed activities exist.
                    valvaliaNetwork.ValvaliaStatus = ExitCode.ScheduleUnplacedError;
                }
            }
            try
            {
                kzCommand.SaveDocument2(StorageIOFactory.GetStorageIO(outFile), outFile, false, false, false, false);
            }
            catch (Exception ex)
            {
                errorWriter.WriteLine("出力工程'sファイルの書き込みに失敗しました。");
                errorWriter.WriteLine(ex.Message);
                return ExitCode.DataError;
            }
            return valvaliaNetwork.ValvaliaStatus;
        }

        /// <summary>
        /// Groups requirements by activity and checks only activities with at least one
        /// ResAndProficiency requirement. Each activity raises at most one flag because the cases
        /// are tried in order. For example, two ResAndProficiency requirements plus an OrdinaryRes
        /// set only manyResError. The caller must ensure OnlyDisplayActivities is not null.
        /// </summary>
        protected void FindAllErrors(ValvaliaNetwork valvaliaNetwork,
            StreamWriter errorWriter)
        {
            bool manyResError = false;
            bool resAndTotalRes = false;
            bool manyTotalRes = false;

            var reqGroup = valvaliaNetwork.Requirements.ToLookup((req) => req.Activity);

            foreach (var group in reqGroup)
            {
                if (group.Any(req => req.Resource.ResType == ResType.ResAndProficiency))
                {
                    if (group.Count(req => req.Resource.ResType == ResType.ResAndProficiency) > 1)
                    {
                        manyResError = true;
                    }
                    else if (group.Any(req =>
                        req.Resource.ResType == ResType.OrdinaryRes
                        || req.Resource.ResType == ResType.AdditionalRes))
                    {
                        resAndTotalRes = true;
                    }
                    else if (group.Any(req =>
                        req.Resource.ResType == ResType.Resource
                        && req.ProType == RequirementProfile.TotalLevel))
                    {
                        manyTotalRes = true;
                    }
                    else
                    {
                        // A single ResAndProficiency requirement with no conflicting requirement
                        // is valid, so that activity is not marked.
                        continue;
                    }

                    var id = group.Key.ToString();

                    // This check prevents adding an activity twice when it is already in the
                    // display set.
                    if (valvaliaNetwork.OnlyDisplayActivities.Get(id) == null)
                    {
                        valvaliaNetwork.OnlyDisplayActivities.Add(valvaliaNetwork.Activities.Get(id));
                    }
                }
            }

            // Messages are written once per kind after the loop, not once per activity, and each
            // kind sets DataError.
            if (manyResError)
            {
                errorWriter.WriteLine("作業内容必要資源が複数あります");
                valvaliaNetwork.ValvaliaStatus = ExitCode.DataError;
            }

            if (resAndTotalRes)
            {
                errorWriter.WriteLine("スキル資源の必要資源と作業内容必要資源があります");
                valvaliaNetwork.ValvaliaStatus = ExitCode.DataError;
            }

            if (manyTotalRes)
            {
                errorWriter.WriteLine("作業内容必要資源とトータル必要資源が混在しています");
                valvaliaNetwork.ValvaliaStatus = ExitCode.DataError;
            }
        }
    }
}
