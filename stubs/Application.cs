// Stand-in for Silverlight's Application and its browser plug-in; it draws nothing.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Controls;

namespace System.Windows;

public class Application
{
    public Application()
    {
        Current = this;
    }

    public static Application Current { get; private set; }

    public event EventHandler<StartupEventArgs> Startup;
    public event EventHandler Exit;
    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    public UIElement RootVisual { get; set; }

    public SilverlightHost Host { get; } = new();

    public void Start() => this.Call(() => this.Startup?.Invoke(this, new StartupEventArgs()));

    // As the plug-in does, offers an escaping exception to UnhandledException, then runs what was queued.
    internal void Call(Action call)
    {
        try
        {
            call();
        }
        catch (Exception e)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = e };
            this.UnhandledException?.Invoke(this, args);
            if (!args.Handled)
            {
                throw;
            }
        }

        Deployment.Current.Dispatcher.RunQueued();
    }

    // Applies the XAML embedded in the component's assembly.
    public static void LoadComponent(object component, Uri resourceLocator)
    {
        var name = resourceLocator.OriginalString.Split("component/")[1];
        using var xaml = component.GetType().Assembly.GetManifestResourceStream(name);
        Apply(XElement.Load(xaml), component, component);
    }

    private static void Apply(XElement xml, object parent, object component)
    {
        foreach (var child in xml.Elements())
        {
            // A property element, such as UserControl.Resources, only holds elements.
            if (child.Name.LocalName.Contains('.'))
            {
                Apply(child, null, component);
                continue;
            }

            // Only x:Name, panel children and user control content are applied here; other
            // attributes are ignored, unlike Silverlight's XAML loader, which sets them as
            // properties.
            var element = Activator.CreateInstance(TypeOf(child.Name, component));
            var name = (string)child.Attribute(XNamespace.Get("http://schemas.microsoft.com/winfx/2006/xaml") + "Name");
            if (name != null)
            {
                ((FrameworkElement)component).Names[name] = element;
            }

            if (parent is Panel panel)
            {
                panel.Children.Add((UIElement)element);
            }

            if (parent is UserControl control)
            {
                control.Content = (UIElement)element;
            }

            Apply(child, element, component);
        }
    }

    private static Type TypeOf(XName name, object component)
    {
        var stubs = typeof(Application).Assembly;
        if (!name.NamespaceName.StartsWith("clr-namespace:"))
        {
            return stubs.GetTypes().First(t => t.Name == name.LocalName && t.Namespace.StartsWith("System.Windows"));
        }

        var parts = name.NamespaceName.Substring(14).Split(';');
        return (parts.Length > 1 ? stubs : component.GetType().Assembly).GetType(parts[0] + "." + name.LocalName);
    }
}

public class StartupEventArgs : EventArgs
{
}

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public Exception ExceptionObject { get; set; }
    public bool Handled { get; set; }
}

public class SilverlightHost
{
    public Content Content { get; } = new();
}

public class Content
{
    public bool IsFullScreen { get; set; }
}

public class Deployment
{
    public static Deployment Current { get; } = new();

    public Dispatcher Dispatcher { get; } = new();
}

public class Dispatcher
{
    private readonly Queue<Action> queued = new();

    /// <summary>
    /// Queued actions run only when Application.Call finishes, not on their own as Silverlight's
    /// dispatcher runs them on the UI thread.
    /// </summary>
    public void BeginInvoke(Action action) => this.queued.Enqueue(action);

    internal void RunQueued()
    {
        while (this.queued.Count > 0)
        {
            this.queued.Dequeue()();
        }
    }
}

public class UIElement
{
}

public class FrameworkElement : UIElement
{
    internal Dictionary<string, object> Names { get; } = new();

    public object FindName(string name) => this.Names.GetValueOrDefault(name);
}
