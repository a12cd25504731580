/*
 * Opens a schedule document from command-line arguments and exposes what plotting needs: the
 * selected tree view, the selected bar, unit settings, today's date and a calendar built from the
 * document's tables. The argument constructor chooses a startup mode, loads the document, and then
 * checks the active view and, in ActiveBar mode, the requested bar. It ends the process with a
 * message when a check fails. MakeInitialPlotParams then turns this state into the first date
 * window. PlotParams reads SelectedBar, SelectedTreeId and the root node back from this object on
 * every access.
 */
using System;
using System.Data;
using System.Linq;
using KzNW = Kouteizu.Network;
using KzNC = Kouteizu.NetworkCommand;
using KzDT = Kouteizu.DataType;
using KzCal = KZCalendar;
using System.Windows.Forms;
using PMTC.Util;

namespace PMTC.Documents
{
    public class DocumentManager
    {
        private readonly KzNW.KZDocument doc;
        private readonly KzNC.KZCommand cmd;

        /// <summary>
        /// Both units start at 1440 in each constructor, and LoadDocument replaces them with the
        /// loaded document's values.
        /// </summary>
        public int DurationDisplayUnit { get; private set; }
        public int ResUnit { get; private set; }
        public DateTime Today { get; private set; }
        /// <summary>
        /// Stays null in ToolMenu mode. In ActiveBar mode the constructor ends the process rather
        /// than leave it null, so later code in that mode can rely on a bar.
        /// </summary>
        public KzNW.ActivityBar SelectedBar { get; private set; } = null;
        public KzNW.TreeId SelectedTreeId { get; private set; } = KzNW.TreeId.None;
        public StartUpMode Start { get; private set; }

        /// <summary>
        /// Empty calendar until LoadDocument swaps in one built from the document's calendar
        /// tables; GetCalendars hands out this field itself.
        /// </summary>
        private KzCal.CSingleCalendar calendars = new KzCal.CSingleCalendar();

        public enum StartUpMode
        {
            ToolMenu,
            ActiveBar
        }

        /// <summary>
        /// Loads nothing and leaves Start at its default, ToolMenu, so LoadDocument must be called
        /// before the tree, calendar or plot data are used.
        /// </summary>
        public DocumentManager()
        {
            doc = new KzNW.KZDocument();
            cmd = new KzNC.KZCommand(doc);
            DurationDisplayUnit = 1440;
            ResUnit = 1440;
        }

        public DocumentManager(string[] args)
        {
            doc = new KzNW.KZDocument();
            cmd = new KzNC.KZCommand(doc);
            DurationDisplayUnit = 1440;
            ResUnit = 1440;

            // Only the argument count picks the mode, and args[0] is never read. args[1] names
            // what LoadDocument opens and args[2] is the bar id. Environment.Exit ends the
            // process, so args[1] is never indexed when the count is wrong.
            if (args.Length == 2)
            {
                Start = StartUpMode.ToolMenu;
            }
            else if (args.Length == 3)
            {
                Start = StartUpMode.ActiveBar;
            }
            else
            {
                MessageBox.Show("Incorrect number of arguments.\r\nUsage: PMTC -transport TransportFolder [Bar ID]");
                Environment.Exit(1);
            }

            string filename = args[1];

            // Must run before the tree check below, because LoadDocument is what sets
            // SelectedTreeId.
            LoadDocument(filename);

            // Floor strips the time, so Today is midnight of the document's current day.
            Today = doc.GetTimeNow().Floor();
            
            // Startup is refused when the document's active view is the unsorted tree.
            if (SelectedTreeId == KzNW.TreeId.UnSorted)
            {
                MessageBox.Show(
                    doc.GetViewName(KzNW.TreeId.UnSorted) + Properties.Resources.LANG_MSG_STARTUPVIEW,
                    Properties.Resources.LANG_MSGTITLE_ERROR,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Environment.Exit(1);
            }

            if (Start == StartUpMode.ActiveBar)
            {
                // FindBar returns null both for an unknown id and for a bar it excludes, so this
                // one exit covers both cases.
                SelectedBar = FindBar(args[2]);

                if (SelectedBar == null)
                {
                    MessageBox.Show(Properties.Resources.LANG_MSG_NO_BARS_TO_DRAW,
                        Properties.Resources.LANG_MSGTITLE_ERROR,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    Environment.Exit(1);
                }
            }
        }

        /// <summary>
        /// The date setters of PlotParams normalise both ends to midnight. In ActiveBar mode the
        /// window ends at the later finish of the selected bar rounded up to the next midnight;
        /// otherwise it ends at the project's edit-until date.
        /// </summary>
        public PlotParams MakeInitialPlotParams()
        {
            return new PlotParams(this)
            {
                FromDate = doc.GetProjectEditFrom(),
                ToDate = Start == StartUpMode.ActiveBar ? GetLateBarEnd(SelectedBar) : doc.GetProjectEditUntil(),
                SelectedRoot = GetRootNode(SelectedTreeId),
            };
        }

        /// <summary>
        /// Replaces the active tree id, both units and the calendar, so calling it again reloads
        /// all document-derived state.
        /// </summary>
        public void LoadDocument(string filename)
        {
            cmd.LoadDocument(filename, false);

            SelectedTreeId = doc.GetActiveTreeId();

            DurationDisplayUnit = cmd.DurationDisplayUnit;
            ResUnit = doc.GetResourceUnit();

            calendars = CreateCalendars(doc);
        }

        /// <summary>
        /// Calls must run in the order Initialize, descriptions, records, Creation_Complete.
        /// Descriptions come from A_WPNDEF and per-calendar records from A_WPN, and both are keyed
        /// by WNUM.
        /// </summary>
        private static KzCal.CSingleCalendar CreateCalendars(KzNW.KZDocument doc)
        {
            KzCal.CSingleCalendar calendars = new KzCal.CSingleCalendar();
            calendars.Initialize();
            
            int maxCalId = 0;
            foreach (DataRow row in doc.KZDataSet.Tables["A_WPNDEF"].Rows)
            {
                string strDescription;
                KzDT.KZConvert.To(out strDescription, row["WDES"]);
                calendars.Creation_SetDescription(
                    KzDT.KZConvert.To<int>(row["WNUM"]),
                    strDescription);
                maxCalId = Math.Max(maxCalId, KzDT.KZConvert.To<int>(row["WNUM"]));
            }

            foreach (DataRow row in doc.KZDataSet.Tables["A_WPN"].Rows)
            {
                DateTime dateFrom;
                DateTime dateUntil;
                string strFromTime;
                string strToTime;
                string strDayofweek;
                string strRange;

                KzDT.KZConvert.To(out dateFrom, row["dateFrom"]);
                KzDT.KZConvert.To(out dateUntil, row["dateUntil"]);
                KzDT.KZConvert.To(out strFromTime, row["timeFrom"]);
                KzDT.KZConvert.To(out strToTime, row["timeUntil"]);
                KzDT.KZConvert.To(out strDayofweek, row["szDayOfWeek"]);
                KzDT.KZConvert.To(out strRange, row["szType"]);

                calendars.Creation_AddRecord(KzDT.KZConvert.To<int>(row["WNUM"]),
                    dateFrom, dateUntil,
                    strFromTime, strToTime,
                    strDayofweek, strRange
                );
            }
            
            calendars.Creation_Complete();

            return calendars;
        }

        public KzCal.CSingleCalendar GetCalendars()
        {
            return calendars;
        }

        public KzNW.KzTreeNode GetRootNode(KzNW.TreeId treeId)
        {
            return doc.GetRootNode(treeId);
        }

        /// <summary>
        /// Matches the id by exact string equality and takes the first hit. It returns null when no
        /// bar matches, and also for milestones, group bars, bars directly under the tree root and
        /// bars in the unsorted group.
        /// </summary>
        private KzNW.ActivityBar FindBar(string barId)
        {
            KzNW.ActivityBar bar = doc.ActivityBars.FirstOrDefault(b => b.S_STORED_OBJID == barId);
            if (bar != null)
            {
                if (IsOutOfScope(bar) || IsUnsortedBar(bar))
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            return bar;
        }

        /// <summary>
        /// Tests the bar's node in the currently selected tree, so the answer can differ between
        /// views.
        /// </summary>
        private bool IsUnsortedBar(KzNW.ActivityBar bar)
        {
            return KzNC.KZCommand.IsUnsortedGroupNode(bar.GetTreeNode(SelectedTreeId), true);
        }

        public DateTime GetLateBarEnd(KzNW.ActivityBar bar)
        {
            // Index 0 holds the actual finish and index 1 the planned one; the later of the two is
            // returned (index 0 alone for a bar with one entry).
            return bar.S_EF.Length > 1 ? PMTCUtils.Max(bar.S_EF[0], bar.S_EF[1]) : bar.S_EF[0];
        }

        /// <summary>
        /// True for a bar whose node sits directly under the selected tree's root, with no group
        /// between them.
        /// </summary>
        private bool IsRootBar(KzNW.ActivityBar bar)
        {
            KzNW.KzTreeNode target = bar.GetTreeNode(SelectedTreeId);
            KzNW.KzTreeNode root = GetRootNode(SelectedTreeId);

            return (target.Parent == root);
        }

        /// <summary>
        /// Same exclusion rule as BarCollector.IsOutOfScope, applied here when the startup bar is
        /// validated.
        /// </summary>
        private bool IsOutOfScope(KzNW.ActivityBar bar)
        {
            return bar.IsMilestone() || bar.IsGroupBar() || IsRootBar(bar);
        }
    }
}
