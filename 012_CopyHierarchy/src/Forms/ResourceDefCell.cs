/*
 * Drop-down grid cell whose value is a ResourceDef object, while its items are strings of the form
 * Id, a space, then Name. Setting Document refills the items from that document's ResourceDefs.
 * Formatting shows only the Name. Parsing maps a chosen string back to its ResourceDef by
 * rebuilding the same text for each definition, so Document must be set before parsing.
 */
using CopyHierarchy.Document;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CopyHierarchy.Forms
{
    public class ResourceDefCell : DataGridViewComboBoxCell
    {
        private UranDocument document;

        public UranDocument Document
        {
            get { return this.document; }
            set
            {
                if (value != this.document)
                {
                    this.document = value;
                    // A null document passes an empty array, so items from the previous document
                    // are cleared outside design time.
                    this.SetComboItems(this.document != null ? this.document.ResourceDefs : new ResourceDef[0]);
                }
            }
        }

        public void SetComboItems(global::System.Collections.Generic.IEnumerable<global::CopyHierarchy.Document.ResourceDef> defs)
        {
            // Prevents VS designer from crash.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            this.Items.Clear();

            foreach (var def in defs)
            {
                // This text must match the key rebuilt in ParseFormattedValue; for example, Id
                // "R1" with Name "Drill" gives "R1 Drill".
                this.Items.Add((string)def.Id + " " + def.Name);
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref System.Windows.Forms.DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            if (value == null)
            {
                return string.Empty;
            }
            else
            {
                // Shows only the name, unlike the item strings, which are prefixed with the Id.
                var v = (ResourceDef)value;
                return v.Name;
            }
        }

        public override object ParseFormattedValue(object formattedValue, System.Windows.Forms.DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            // Mono commits the drop-down even when nothing was chosen; the value then stays.
            if (string.IsNullOrEmpty(formattedValue as string))
            {
                return this.Value;
            }
            ResourceDef retValue = null;
            foreach (var def in this.Document.ResourceDefs)
            {
                // The first match wins, so two definitions with the same Id and Name resolve to
                // the earlier one.
                if ((string)def.Id + " " + def.Name == (string)formattedValue)
                {
                    retValue = def;
                    break;
                }
            }
            if (retValue == null)
            {
                // Text that matches no definition is rejected rather than stored.
                throw new ApplicationException("無効な資源定義が設定されています。");
            }

            this.Value = retValue;
            return retValue;
        }

        public override object Clone()
        {
            var clone = base.Clone() as ResourceDefCell;
            // Writing the field directly skips the setter, so the clone's items are not rebuilt
            // here.
            clone.document = this.document;
            return clone;
        }
    }
}
