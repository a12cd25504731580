/*
 * Reports a SayakaApplicationException and records an exit code for it: HandleException first
 * writes the text that the given ValvaliaNetwork builds for the exception to the error writer,
 * then stores GetExitCode's result in that instance's ValvaliaStatus. GetExitCode picks the code
 * only from the exception's runtime type.
 */
using System.IO;
using ZalriTra.Kamui.Sayaka.Exceptions;
using ZalriTra.KzTools;

namespace ZalriTra.Kamui.Valvalia
{
    /// <summary>
    /// 例外を処理し、終了コードに変換するクラスです
    /// </summary>
    static internal class ExceptionHandler
    {
        /// <summary>
        /// 例外を処理します
        /// </summary>
        /// <param name="exception">処理を行う対象の例外</param>
        /// <param name="valvaliaNetwork">解析ロジックを実行したインスタンス</param>
        /// <param name="errorWriter">標準エラー出力から出力するStreamWriterオブジェクト</param>
        static internal void HandleException(SayakaApplicationException exception, ValvaliaNetwork valvaliaNetwork,
            StreamWriter errorWriter)
        {
            // 例外のメッセージを、標準エラー出力に書き込む
            errorWriter.WriteLine(valvaliaNetwork.SayakaExceptionHandling(exception));

            // 終了コードに格納する
            valvaliaNetwork.ValvaliaStatus = GetExitCode(exception);
        }

        /// <summary>
        /// <see cref="SayakaApplicationException"/>を終了コードに変換します
        /// </summary>
        /// <param name="exception">終了コードを返却するための情報を保持する<see cref="SayakaApplicationException"/></param>
        /// <returns>終了コード</returns>
        static internal ExitCode GetExitCode(SayakaApplicationException exception)
        {
            // The switch tests the runtime type, so a type derived from any listed exception also
            // matches its case.
            switch (exception)
            {
                // These stacked labels share one body, so each of the ten types yields DataError;
                // the discards mean only the type is tested.
                case LoopException _:
                case FixedIntervalException _:
                case CompulsoryDateException _:
                case SkillMasterNotExistsException _:
                case MultipleWorkContentsRequirementsFoundException _:
                case SkillAndWorkContentsRequirementsFoundException _:
                case WorkContentsAndTotalRequirementFoundException _:
                case WorkContentsAndSplitFoundException _:
                case LicenseNotFoundException _:
                case LicenseOptionNotFoundException _:
                    {
                        return ExitCode.DataError;
                    }
                // Any other exception type maps to Normal, as does a null argument, since type
                // patterns never match null.
                default:
                    {
                        return ExitCode.Normal;
                    }
            }
        }
    }
}
