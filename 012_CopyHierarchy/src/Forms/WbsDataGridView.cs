/*
 * A DataGridView that turns data errors into message boxes and commits a user-added row straight
 * to the bound data source. It also makes a right click on an unselected cell or row header select
 * that item first, as a left click would. Most other overrides only call the base class. Validate
 * raises the Validating event on demand and reports whether any handler cancelled it.
 */
using System;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.Forms {
    class WbsDataGridView : DataGridView {

        #region Override methods

        protected override void OnDataError(
            bool displayErrorDialogIfNoHandler,
            DataGridViewDataErrorEventArgs e) {

            // The checks run in order, and the first match wins. ArgumentOutOfRangeException
            // derives from ArgumentException, so one raised outside parsing gets the invalid-entry
            // message rather than the out-of-range one. Format, argument and index errors are
            // matched either directly or as the innermost exception. Anything that matches none of
            // these goes to the base handling.
            if ((e.Context & DataGridViewDataErrorContexts.Parsing) != 0 &&
                    e.Exception is ArgumentOutOfRangeException) {
                MessageBox.Show(Resources.LANG_MSG_OUTOFRANGE);
            } else if (e.Exception is FormatException ||
                        e.Exception.GetBaseException() is FormatException ||
                        e.Exception.GetBaseException() is ArgumentException) {
                MessageBox.Show(Resources.LANG_MSG_ENTERINVALID);
            } else if (e.Exception.GetBaseException() is IndexOutOfRangeException) {
                MessageBox.Show(Resources.LANG_MSG_ENTERINVALID);

            } else if (e.Exception is DataView.InputValidationException) {
                // If the grid is not inside a MainForm, doc is null and the message is formatted
                // with a null document.
                var mainForm = TopLevelControl as MainForm;
                var doc = mainForm == null ? null : mainForm.Document;
                MessageBox.Show(((DataView.InputValidationException)e.Exception).GetFormattedMessage(doc));
            } else {
                base.OnDataError(displayErrorDialogIfNoHandler, e);
            }
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e) {
            base.OnCellBeginEdit(e);
        }
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e) {
            base.OnCellEndEdit(e);
        }
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e) {
            base.OnCellValidating(e);
        }
        protected override void OnCellValidated(DataGridViewCellEventArgs e) {
            base.OnCellValidated(e);
        }

        protected override void OnRowEnter(DataGridViewCellEventArgs e) {
            base.OnRowEnter(e);
        }
        protected override void OnRowLeave(DataGridViewCellEventArgs e) {
            base.OnRowLeave(e);
        }
        protected override void OnRowValidated(DataGridViewCellEventArgs e) {
            base.OnRowValidated(e);
        }
        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e) {
            base.OnRowValidating(e);
        }

        protected override void OnCancelRowEdit(QuestionEventArgs e) {
            base.OnCancelRowEdit(e);
        }

        /// <summary>
        /// Mono's grid begins a row of the data source on entering its new row and, when that row is
        /// committed or left, cancels it or begins another while the current cell is on the rows it
        /// removes, which ends the program. The row is added to the data source above the new row instead.
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e) {
            // An index equal to NewRowIndex means the event came from the placeholder new row.
            // AddNew followed by EndCurrentEdit adds and commits a data-source row at once.
            // Unbound grids and other rows take the base path.
            if (DataSource != null && e.Row.Index == NewRowIndex) {
                BindingManagerBase rows = BindingContext[DataSource, DataMember];
                rows.AddNew();
                rows.EndCurrentEdit();
            } else {
                base.OnUserAddedRow(e);
            }
        }

        /// <summary>
        /// RowIndex &gt;= 0 leaves column headers out. A right click on an item that is already
        /// selected skips the emulation, so a multi-selection survives for the base right-click
        /// handling.
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e) {
            // emulate left click event
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0) {
                if (e.ColumnIndex < 0) {
                    // right click on row header
                    if (!Rows[e.RowIndex].Selected) {
                        EmulateLeftClick(e);
                    }
                } else {
                    // right click on cell
                    if (!this[e.ColumnIndex, e.RowIndex].Selected) {
                        EmulateLeftClick(e);
                    }
                }
            }

            base.OnCellMouseDown(e);
        }
        /// <summary>
        /// Keeps the click count, position and wheel delta but reports the left button. It calls
        /// base.OnCellMouseDown directly, so the right-click check in this class's override is not
        /// entered again.
        /// </summary>
        private void EmulateLeftClick(DataGridViewCellMouseEventArgs e) {
            // 右クリックで単一選択に変更
            var mouseArgs = new MouseEventArgs(MouseButtons.Left /*use left button*/, e.Clicks, e.X, e.Y, e.Delta);
            var cellMouseArgs = new DataGridViewCellMouseEventArgs(e.ColumnIndex, e.RowIndex, e.X, e.Y, mouseArgs);
            base.OnCellMouseDown(cellMouseArgs);
        }

        #endregion

        /// <summary>
        /// OnValidating is called directly, so Validating handlers run without focus leaving the
        /// grid; true means no handler set Cancel.
        /// </summary>
        public bool Validate() {
            var args = new System.ComponentModel.CancelEventArgs();
            this.OnValidating(args);
            return !args.Cancel;
        }
    }
}
