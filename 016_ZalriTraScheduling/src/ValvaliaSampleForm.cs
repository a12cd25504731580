using System.Windows.Forms;

namespace ZalriTra.Scheduling
{
    public partial class ValvaliaSampleForm : Form
    {
    }
}
