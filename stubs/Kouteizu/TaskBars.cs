// Stand-in for the product library's kinds of activity bar: a task bar is an activity that is
// neither a milestone nor a group's summary bar.
namespace Kouteizu.Network
{
    public partial class ActivityBar
    {
        public bool IsTaskBar() { return !IsMilestone() && !IsGroupBar(); }
    }
}
