using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalriTra.WbsEditor.Properties;

namespace CopyHierarchy.DataView
{
	public class ResourceProtypeColumn : DataGridViewComboBoxColumn
	{
		public ResourceProtypeColumn()
		{
			// The alignment is set on the template before any rows exist, so every cell gets it.
			CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			// The data source is filled only at run time, so the form designer never touches the
			// resource strings.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				DataSource = new List<KeyValuePair<string, ResourceProtype>> {
					new KeyValuePair<string,ResourceProtype>(Resources.LANG_MSG_RESLEVEL,ResourceProtype.Level),
					new KeyValuePair<string,ResourceProtype>(Resources.LANG_MSG_TOTAL,ResourceProtype.Total)
				};
			}
			DisplayMember = "Key";
			ValueMember = "Value";
			// Cell values are stored as int, so the enum values are compared as their int form.
			ValueType = typeof(int);
		}
	}
}
