/*
 * Loads the settings passed to the constructor into the dialog's controls, and copies them back
 * only in OnClickOKButton, when OK is clicked. The two fonts are kept in properties instead of
 * controls; both font buttons share one handler, which replaces the chosen font and refreshes the
 * two labels that show them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalriTra.ExcelBarChart.Properties;

namespace ZalriTra.ExcelBarChart
{
    public partial class OptionDialog : Form
    {
        // 設定へのアクセス
        private Settings Settings { get; }

        // 現在設定されているフォント：表
        public Font SelectedFont1 { get; set; }
        // 現在設定されているフォント：数値
        public Font SelectedFont2 { get; set; }

        internal OptionDialog(Settings settings)
        {
            Settings = settings;
            // The controls are created here, so every control assignment below has to come after
            // this call.
            InitializeComponent();

            SelectedFont1 = Settings.Font1;
            SelectedFont2 = Settings.Font2;

            ComboBarLayout.SelectedIndex = Settings.BarLayout;
            // NumericUpDown throws ArgumentOutOfRangeException unless the stored width is between
            // 2 and 50, the limits set in the designer.
            TextOneDayWidth.Value = Settings.OneDayWidth;

            buttonActivityBorderColor.Color = Settings.ActivityBarBorderColor;
            buttonActivityInsideColor.Color = Settings.ActivityBarInsideColor;

            buttonCompleteBorderColor.Color = Settings.CompleteBarBorderColor;
            buttonCompleteInsideColor.Color = Settings.CompleteBarInsideColor;
            buttonHolidayBorderColor.Color = Settings.HolidayBarBorderColor;
			buttonCompleteMilestoneInsideColor.Color = Settings.CompleteMilestoneInsideColor;

            // This value must fall in the designer range 1 to 1095, or the assignment throws.
            NumberOutDates.Value = Settings.OutDays;

            synchronousUpdateCheckBox.Checked = Settings.SynchronousUpdate;

            ShowSelectedFont();
        }

		/// <summary>
		/// OKボタンが押された時の処理
		/// </summary>
		/// <param name="sender">不使用</param>
		/// <param name="e">不使用</param>
		void OnClickOKButton(object sender, EventArgs e)
        {
            // The combo is a DropDownList of three resource items, so the index stays within 0 to
            // 2 once the constructor has set it.
            Settings.BarLayout = (byte)ComboBarLayout.SelectedIndex;
            Settings.OneDayWidth = (int)TextOneDayWidth.Value;
            Settings.OutDays = Convert.ToInt32(NumberOutDates.Value);

            Settings.ActivityBarBorderColor = buttonActivityBorderColor.Color;
            Settings.ActivityBarInsideColor = buttonActivityInsideColor.Color;

            Settings.CompleteBarBorderColor = buttonCompleteBorderColor.Color;
            Settings.CompleteBarInsideColor = buttonCompleteInsideColor.Color;
			Settings.CompleteMilestoneInsideColor = buttonCompleteMilestoneInsideColor.Color;
			Settings.HolidayBarBorderColor = buttonHolidayBorderColor.Color;

            Settings.Font1 = SelectedFont1;
            Settings.Font2 = SelectedFont2;

            Settings.SynchronousUpdate = synchronousUpdateCheckBox.Checked;
        }

		/// <summary>
		/// フォント設定ボタンが押された時の処理
		/// </summary>
		private void FontButton_Click(object sender, EventArgs e)
        {
            // The sender decides which font the dialog starts from and which property gets the
            // result.
            Font font = sender == Font1Button ? SelectedFont1 : SelectedFont2;
            using (FontDialog d = new FontDialog { Font = font, ShowEffects = false, AllowVerticalFonts = false })
            {
                if (d.ShowDialog() == DialogResult.OK)
                {
                    if (sender == Font1Button)
                        SelectedFont1 = d.Font;
                    else
                        SelectedFont2 = d.Font;

                    ShowSelectedFont();
                }
            }
        }

		/// <summary>
		/// 現在選んでいるフォントを表示する
		/// </summary>
		private void ShowSelectedFont()
        {
            // The format "{1:0}" rounds the point size to a whole number, so a 9.75pt font shows
            // as "10pt".
            FontSpec1.Text = string.Format("{0} {1:0}pt", SelectedFont1.Name, SelectedFont1.SizeInPoints);
            FontSpec2.Text = string.Format("{0} {1:0}pt", SelectedFont2.Name, SelectedFont2.SizeInPoints);
        }
    }
}
