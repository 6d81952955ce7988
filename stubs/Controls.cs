// Stand-ins for Silverlight's controls: they draw nothing.
using System.Collections.Generic;

namespace System.Windows.Controls;

public class UserControl : FrameworkElement
{
    public UIElement Content { get; set; }
}

public class Panel : FrameworkElement
{
    public List<UIElement> Children { get; } = new();
}

public class Grid : Panel
{
}

public class Image : UIElement
{
}

public class Button : UIElement
{
    public event EventHandler Click;

    // The plug-in hands on a press.
    public void Press() => Application.Current.Call(() => this.Click?.Invoke(this, EventArgs.Empty));
}
