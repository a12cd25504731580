/*
 * Builds the sample form without showing it and checks its fixed contents: the title, that an icon
 * is set, the preset start date and the six priority rules.
 */
using System.Windows.Forms;
using Xunit;
using ZalriTra.Scheduling;

namespace Enterprise.Tests
{
    public class Part016Tests
    {
        [Fact]
        public void SampleWindowShowsItsSampleValues()
        {
            using (var form = new ValvaliaSampleForm())
            {
                Assert.Equal("オシカオラーリオ（サンプル画面）", form.Text);
                Assert.NotNull(form.Icon);
                Assert.Equal("2019/01/01 00:00", form.Controls.Find("textBoxStartDate", true)[0].Text);
                Assert.Equal(6, ((CheckedListBox)form.Controls.Find("checkedListBoxPriority", true)[0]).Items.Count);
            }
        }
    }
}
