using System;
using CopyHierarchy.Document;
using CopyHierarchy.Document.Data;
using Kouteizu.DataType;
using Kouteizu.Network;

namespace CopyHierarchy.DataView
{
    /// <summary>
    /// A row of the activity or milestone grid. Setting the bar copies its values; edits change
    /// the row only, until the view writes them back with UranDocument.UpdateActivityBar.
    /// </summary>
    public class ActivityBarItem : ProgressItem
    {
        public int rn;
        public UranDocument doc;
        private ActivityBar bar;
        private TreeId treeId;

        private UPString code = new UPString();
        private string des;
        private string resources;
        private DateTime? es1;
        private DateTime ef1;
        private int? calendar;
        private readonly string[] notes = new string[10];

        /// <summary>A row the grid's list makes itself; the view gives it its document when editing begins.</summary>
        public ActivityBarItem()
        {
        }

        public ActivityBarItem(UranDocument doc)
        {
            this.doc = doc;
        }

        public ActivityBar Bar
        {
            get { return bar; }
            set
            {
                bar = value;
                if (bar == null)
                {
                    return;
                }
                code = bar.S_CODE;
                des = bar.S_DES;
                es1 = bar.S_ES[0];
                ef1 = bar.S_EF[0];
                du = bar.S_DU;
                calendar = bar.WorkPattern;
                pc = bar.S_PC;
                rdu = bar.S_RDU;
                cdu = bar.S_CDU;
                qty = bar.S_QTY;
                Array.Copy(bar.S_NOTE, notes, Math.Min(bar.S_NOTE.Length, notes.Length));
            }
        }

        /// <summary>The tree the grid shows; the level is the bar's row's level in it.</summary>
        public TreeId TreeId
        {
            set { treeId = value; }
        }

        /// <summary>The row number the list gave; a row not yet holding a bar has none.</summary>
        public int? RN
        {
            get { return bar == null ? (int?)null : rn; }
        }

        public int? WbsLevel
        {
            get { return bar == null ? null : bar.GetTreeNode(treeId)?.Level; }
        }

        public string CODE
        {
            get { return (string)code; }
            set { code = new UPString(value); }
        }

        public string DES
        {
            get { return des; }
            set { des = value; }
        }

        /// <summary>The resources of the bar as the view wrote them.</summary>
        public string Resources
        {
            get { return resources; }
            set { resources = value; }
        }

        public DateTime? ES1
        {
            get { return es1; }
            set { es1 = value; }
        }

        public DateTime EF1
        {
            get { return ef1; }
            set { ef1 = value; }
        }

        /// <summary>The work pattern (calendar number).</summary>
        public int? Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }

        public string Note1 { get { return notes[0]; } set { notes[0] = value; } }
        public string Note2 { get { return notes[1]; } set { notes[1] = value; } }
        public string Note3 { get { return notes[2]; } set { notes[2] = value; } }
        public string Note4 { get { return notes[3]; } set { notes[3] = value; } }
        public string Note5 { get { return notes[4]; } set { notes[4] = value; } }
        public string Note6 { get { return notes[5]; } set { notes[5] = value; } }
        public string Note7 { get { return notes[6]; } set { notes[6] = value; } }
        public string Note8 { get { return notes[7]; } set { notes[7] = value; } }
        public string Note9 { get { return notes[8]; } set { notes[8] = value; } }
        public string Note10 { get { return notes[9]; } set { notes[9] = value; } }

        public string[] Notes
        {
            get { return notes; }
        }

        /// <summary>The group the bar's row is in, in each group view.</summary>
        public string Group1 { get { return GroupName(TreeId.Group1); } }
        public string Group2 { get { return GroupName(TreeId.Group2); } }
        public string Group3 { get { return GroupName(TreeId.Group3); } }
        public string Group4 { get { return GroupName(TreeId.Group4); } }
        public string Group5 { get { return GroupName(TreeId.Group5); } }

        private string GroupName(TreeId id)
        {
            return bar?.GetTreeNode(id)?.Parent?.S_DES;
        }
    }
}
