/*
 * Starts the Windows Forms application: Main registers an assembly resolver, enables visual
 * styles, sets the UI culture, then runs the EBView form until it closes. The resolver serves
 * assemblies that normal probing cannot find by loading them from this program's manifest
 * resources. UserCondition is a plain settings holder whose constructor sets the defaults.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using ZalriTra.KzdLib.KzTools;

namespace ZalriTra.ExcelBarChart {
    class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            // Registered first so that any later assembly load that fails can still fall back to
            // the embedded copies.
            AddAssemblyResolver();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Set before the form is built so that resource lookups made while it is constructed
            // use this culture.
            Thread.CurrentThread.CurrentUICulture = UiCulture.GetUICulture();
            Application.Run(new EBView());
        }

        /// <summary>
        /// 埋め込みDLLを読み込ませるおまじない
        /// </summary>
        private static void AddAssemblyResolver() {
            var thisAssembly = Assembly.GetEntryAssembly();

            AppDomain.CurrentDomain.AssemblyResolve += (object sender, ResolveEventArgs args) => {
                string resourceName = string.Format("{0}.{1}.dll",
                      thisAssembly.EntryPoint.DeclaringType.Namespace,
                      new AssemblyName(args.Name).Name);
                using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)) {
                    if (stream == null) {
                        // Returning null tells the runtime this handler has no match, so the load
                        // fails as usual.
                        return null;
                    }
                    var assemblyData = new Byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);
                    return Assembly.Load(assemblyData);
                }
            };
        }
    }

    public class UserCondition {
        public DateTime dateFrom;
        public DateTime dateTo;
        public int howManyDays;
        public int howManyMonths;
        public int howManyYears;
        public int howManyWeekDays;
        public double columnWidthPerCell;
        public double ptBarHeight;
        public bool bShowMilestone;
        public BarLayout barlayout;
        public DateTime dateProgressed;
        public List<DateTime> weekDaysList = new List<DateTime>();
        /// <summary>
        /// time-span output unit value.
        /// </summary>
        public enum OutputUnitValue {
            Month = 1,
            Week = 2,
            Day = 3
        }
        public OutputUnitValue OutputUnit;//m1 w2 d3

        /// <summary>
        /// Fields not set here keep their type defaults: dateTo, the other counts and weekDaysList
        /// start empty or zero.
        /// </summary>
        public UserCondition() {
            dateFrom = new DateTime(2002, 5, 1);
            howManyDays = 50;
            columnWidthPerCell = 2;
            ptBarHeight = 6.75;
            bShowMilestone = true;
            barlayout = BarLayout.LatestPlanAndProgress;
            // A parameterless DateTime is DateTime.MinValue, so no progress date is set by
            // default.
            dateProgressed = new DateTime();
            OutputUnit = OutputUnitValue.Day;
        }
    }
}
