using System.Windows.Forms;

namespace CopyHierarchy.Forms
{
    /// <summary>
    /// Asks how copied groups are pasted: merged into groups of the same name or inserted beside
    /// them, and whether the activity bars of the copied rows come along.
    /// </summary>
    public partial class PasteDialog : Form
    {
        public PasteDialog()
        {
            InitializeComponent();
        }

        /// <summary>0 merges into groups of the same name, 1 inserts.</summary>
        public int PasteMode
        {
            get { return radioMerge.Checked ? 0 : 1; }
        }

        public bool ActivityBarsCopyFlag
        {
            get { return checkCopyBars.Checked; }
        }

        /// <param name="modeEnabled">the paste mode can be chosen</param>
        /// <param name="copyBars">the bars option starts checked</param>
        /// <param name="copyBarsLocked">the bars option cannot be changed</param>
        /// <param name="barsVisible">1 shows the bars option (the copy holds bars)</param>
        /// <param name="merge">1 starts with merge, 0 with insert</param>
        /// <param name="detail">the page of options first shown; this dialog has only one</param>
        public void Initialize(bool modeEnabled, bool copyBars, bool copyBarsLocked, int barsVisible, int merge, int detail)
        {
            groupMode.Enabled = modeEnabled;
            checkCopyBars.Checked = copyBars;
            checkCopyBars.Enabled = !copyBarsLocked;
            checkCopyBars.Visible = barsVisible == 1;
            radioMerge.Checked = merge == 1;
            radioInsert.Checked = merge != 1;
        }
    }
}
