using CopyHierarchy.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Kouteizu.Network;

namespace CopyHierarchy.Forms
{
    partial class CountListDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelSection;
        private System.Windows.Forms.ComboBox comboSection;
        private WbsDataGridView dataGridCount;
        private System.Windows.Forms.Button buttonOutputCsv;
        private System.Windows.Forms.Button buttonClose;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem CopyToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CountListDialog));
            this.labelSection = new System.Windows.Forms.Label();
            this.comboSection = new System.Windows.Forms.ComboBox();
            this.dataGridCount = new WbsDataGridView();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonOutputCsv = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.gridContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCount)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSection
            // 
            resources.ApplyResources(this.labelSection, "labelSection");
            this.labelSection.Name = "labelSection";
            // 
            // comboSection
            // 
            resources.ApplyResources(this.comboSection, "comboSection");
            this.comboSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSection.FormattingEnabled = true;
            this.comboSection.Items.AddRange(new object[] {
            resources.GetString("comboSection.Items"),
            resources.GetString("comboSection.Items1"),
            resources.GetString("comboSection.Items2"),
            resources.GetString("comboSection.Items3"),
            resources.GetString("comboSection.Items4"),
            resources.GetString("comboSection.Items5")});
            this.comboSection.Name = "comboSection";
            this.comboSection.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedComboSection);
            // 
            // gridContextMenu
            // 
            resources.ApplyResources(this.gridContextMenu, "gridContextMenu");
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem});
            this.gridContextMenu.Name = "contextMenuStrip1";
            // 
            // CopyToolStripMenuItem
            // 
            resources.ApplyResources(this.CopyToolStripMenuItem, "CopyToolStripMenuItem");
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Click += OnCopy;
            // 
            // buttonOutputCsv
            // 
            resources.ApplyResources(this.buttonOutputCsv, "buttonOutputCsv");
            this.buttonOutputCsv.Name = "buttonOutputCsv";
            this.buttonOutputCsv.UseVisualStyleBackColor = true;
            this.buttonOutputCsv.Click += new System.EventHandler(this.ClickButtonOutputCsv);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // dataGridCount
            // 
            resources.ApplyResources(this.dataGridCount, "dataGridCount");
            this.dataGridCount.AllowUserToAddRows = false;
            this.dataGridCount.AllowUserToDeleteRows = false;
            this.dataGridCount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCount.ContextMenuStrip = this.gridContextMenu;
            this.dataGridCount.Name = "dataGridCount";
            this.dataGridCount.ReadOnly = true;
            this.dataGridCount.RowTemplate.Height = 21;
            this.dataGridCount.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.CellPaintingDataGridCount);
            // 
            // CountListDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOutputCsv);
            this.Controls.Add(this.dataGridCount);
            this.Controls.Add(this.comboSection);
            this.Controls.Add(this.labelSection);
            this.MinimizeBox = false;
            this.Name = "CountListDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.gridContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
