/*
 * A modal dialog for choosing the date range of a chart redraw. It loads its two pickers from a
 * PlotParams. The end picker shows the last included day, while ToDate gives back the exclusive
 * day after it. With a bar selected, the bar's description is shown and the end picker is locked.
 * Drawing checks the range, copies the params with the new dates and asks the PmtcForm to redraw,
 * closing with OK only on success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Kouteizu.Network;
using PMTC.Documents;
using Resources = PMTC.Properties.Resources;

namespace PMTC
{
    public class DisplayPeriodForm : Form
    {
        public DateTime FromDate
        {
            get { return dtPeriodFrom.Value; }
        }

        public DateTime ToDate
        {
            // Adding a day makes the end exclusive, so choosing 10 June as the last day yields 11
            // June, the inverse of the constructor's subtraction.
            get { return dtPeriodTo.Value.AddDays(1); }
        }

        private readonly PmtcForm pmtcForm;
        private readonly PlotParams plotParams;
        private readonly ActivityBar selectedBar;

        public DisplayPeriodForm(PmtcForm pmtcForm, PlotParams plotParams)
        {
            this.pmtcForm = pmtcForm;
            this.plotParams = plotParams;

            InitializeComponent();
            dtPeriodFrom.Value = plotParams.FromDate;
            // The stored end is exclusive, so a stored 1 July is shown as 30 June.
            dtPeriodTo.Value = plotParams.ToDate.AddDays(-1);
            
            selectedBar = plotParams.SelectedBar;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (selectedBar != null)
            {
                label1.Visible = true;
                txtBar.Text = selectedBar.S_DES;
                // With a bar selected, only the start date stays editable.
                dtPeriodTo.Enabled = false;
            }
            else
            {
                label1.Visible = false;
                txtBar.Visible = false;
                dtPeriodTo.Enabled = true;
            }
        }

        private void btnDrawPMTC_Click(object sender, EventArgs e)
        {
            // This compares against the exclusive end: a start of 11 June with 10 June picked as
            // the last day passes, while a start of 12 June is rejected.
            if (FromDate.Date > ToDate.Date)
            {
                MessageBox.Show(Resources.LANG_MSG_INVALID_PERIOD, Resources.LANG_MSGTITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The readonly field keeps referring to the params given at construction, and only the
            // copy goes to the redraw.
            var plotParams = this.plotParams.MakeCopy(FromDate.Date, ToDate.Date);

            // btnDrawPMTC carries no DialogResult (under Mono a button's DialogResult closes the
            // dialog whatever the handler sets): it closes only when the redraw succeeds, and stays
            // open for correction otherwise, the same as for an invalid range.
            if (pmtcForm.UpdateChart(plotParams, false))
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        
        private void btnExit_Click(object sender, EventArgs e)
        {
            // btnExit's DialogResult is Cancel, so the caller sees Cancel.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplayPeriodForm));
            this.gbView = new System.Windows.Forms.GroupBox();
            this.txtView = new System.Windows.Forms.TextBox();
            this.gbGroup = new System.Windows.Forms.GroupBox();
            this.lbGroup = new System.Windows.Forms.ListBox();
            this.gbNowDate = new System.Windows.Forms.GroupBox();
            this.dtNowDate = new PMTCDateTimePicker();
            this.gbPeriodFromTo = new System.Windows.Forms.GroupBox();
            this.dtPeriodTo = new PMTCDateTimePicker();
            this.dtPeriodFrom = new PMTCDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBar = new System.Windows.Forms.TextBox();
            this.lbl1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnDrawPMTC = new System.Windows.Forms.Button();
            this.gbView.SuspendLayout();
            this.gbGroup.SuspendLayout();
            this.gbNowDate.SuspendLayout();
            this.gbPeriodFromTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbView
            // 
            resources.ApplyResources(this.gbView, "gbView");
            this.gbView.Controls.Add(this.txtView);
            this.gbView.Name = "gbView";
            this.gbView.TabStop = false;
            // 
            // txtView
            // 
            resources.ApplyResources(this.txtView, "txtView");
            this.txtView.BackColor = System.Drawing.SystemColors.Window;
            this.txtView.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtView.Name = "txtView";
            this.txtView.ReadOnly = true;
            // 
            // gbGroup
            // 
            resources.ApplyResources(this.gbGroup, "gbGroup");
            this.gbGroup.Controls.Add(this.lbGroup);
            this.gbGroup.Name = "gbGroup";
            this.gbGroup.TabStop = false;
            // 
            // lbGroup
            // 
            resources.ApplyResources(this.lbGroup, "lbGroup");
            this.lbGroup.BackColor = System.Drawing.SystemColors.Window;
            this.lbGroup.FormattingEnabled = true;
            this.lbGroup.Name = "lbGroup";
            this.lbGroup.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // gbNowDate
            // 
            resources.ApplyResources(this.gbNowDate, "gbNowDate");
            this.gbNowDate.Controls.Add(this.dtNowDate);
            this.gbNowDate.Name = "gbNowDate";
            this.gbNowDate.TabStop = false;
            // 
            // dtNowDate
            // 
            resources.ApplyResources(this.dtNowDate, "dtNowDate");
            this.dtNowDate.Name = "dtNowDate";
            this.dtNowDate.Value = new System.DateTime(2013, 6, 24, 0, 0, 0, 0);
            // 
            // gbPeriodFromTo
            // 
            resources.ApplyResources(this.gbPeriodFromTo, "gbPeriodFromTo");
            this.gbPeriodFromTo.Controls.Add(this.dtPeriodTo);
            this.gbPeriodFromTo.Controls.Add(this.dtPeriodFrom);
            this.gbPeriodFromTo.Controls.Add(this.label1);
            this.gbPeriodFromTo.Controls.Add(this.txtBar);
            this.gbPeriodFromTo.Controls.Add(this.lbl1);
            this.gbPeriodFromTo.Controls.Add(this.label6);
            this.gbPeriodFromTo.Name = "gbPeriodFromTo";
            this.gbPeriodFromTo.TabStop = false;
            // 
            // dtPeriodTo
            // 
            resources.ApplyResources(this.dtPeriodTo, "dtPeriodTo");
            this.dtPeriodTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPeriodTo.Name = "dtPeriodTo";
            this.dtPeriodTo.Value = new System.DateTime(2013, 6, 24, 0, 0, 0, 0);
            // 
            // dtPeriodFrom
            // 
            resources.ApplyResources(this.dtPeriodFrom, "dtPeriodFrom");
            this.dtPeriodFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPeriodFrom.Name = "dtPeriodFrom";
            this.dtPeriodFrom.Value = new System.DateTime(2013, 7, 11, 0, 0, 0, 0);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtBar
            // 
            resources.ApplyResources(this.txtBar, "txtBar");
            this.txtBar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtBar.Name = "txtBar";
            this.txtBar.ReadOnly = true;
            // 
            // lbl1
            // 
            resources.ApplyResources(this.lbl1, "lbl1");
            this.lbl1.Name = "lbl1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnDrawPMTC
            // 
            resources.ApplyResources(this.btnDrawPMTC, "btnDrawPMTC");
            this.btnDrawPMTC.Name = "btnDrawPMTC";
            this.btnDrawPMTC.Click += new System.EventHandler(this.btnDrawPMTC_Click);
            // 
            // DisplayPeriodForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbView);
            this.Controls.Add(this.gbGroup);
            this.Controls.Add(this.gbNowDate);
            this.Controls.Add(this.gbPeriodFromTo);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDrawPMTC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayPeriodForm";
            this.gbView.ResumeLayout(false);
            this.gbView.PerformLayout();
            this.gbGroup.ResumeLayout(false);
            this.gbNowDate.ResumeLayout(false);
            this.gbPeriodFromTo.ResumeLayout(false);
            this.gbPeriodFromTo.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbView;
        private System.Windows.Forms.TextBox txtView;
        private System.Windows.Forms.GroupBox gbGroup;
        private System.Windows.Forms.GroupBox gbNowDate;
        private System.Windows.Forms.GroupBox gbPeriodFromTo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnDrawPMTC;
        private System.Windows.Forms.ListBox lbGroup;
        private System.Windows.Forms.TextBox txtBar;
        private System.Windows.Forms.Label lbl1;

        private PMTCDateTimePicker dtNowDate;
        private PMTCDateTimePicker dtPeriodTo;
        private PMTCDateTimePicker dtPeriodFrom;
        private Label label1;
    }
}
