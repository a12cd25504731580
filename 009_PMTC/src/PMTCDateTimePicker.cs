/*
 * A DateTimePicker that shows BackColor and ForeColor in the designer and paints its own
 * background with BackColor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PMTC
{
	class PMTCDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		[BrowsableAttribute(true)]
		[EditorBrowsableAttribute()]
		public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }
		public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }
		protected override void WndProc(ref Message m)
		{
			// For message 20, it fills the client area with BackColor through the WParam device
			// context and skips the base handler.
			if (m.Msg == 20)
			{
				Graphics ff = Graphics.FromHdc(m.WParam);
				SolidBrush bb = new SolidBrush(BackColor);
				ff.FillRectangle(bb, ClientRectangle);
				bb.Dispose();
				ff.Dispose();
				return;
			}
			base.WndProc(ref m);
		}
	}
}
