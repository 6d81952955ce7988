// Stand-ins for Silverlight's animations: they animate nothing.
namespace System.Windows.Media.Animation;

public class Storyboard
{
    public event EventHandler Completed;

    // No animation runs, so the storyboard completes as soon as it begins.
    public void Begin() => this.Completed?.Invoke(this, EventArgs.Empty);
}

public class DoubleAnimation
{
}
