// Stand-in for Silverlight's bridge to the page that embeds it; it runs no JavaScript.
using System.Collections.Generic;

namespace System.Windows.Browser;

public static class HtmlPage
{
    public static HtmlWindow Window { get; } = new();

    public static Dictionary<string, object> ScriptableObjects { get; } = new();

    public static void RegisterScriptableObject(string scriptKey, object instance) => ScriptableObjects[scriptKey] = instance;
}

// The page's window: the functions its script defines, and the scripts handed to Eval.
public class HtmlWindow
{
    public Dictionary<string, Action> Functions { get; } = new();

    public List<string> Evaluated { get; } = new();

    public void Invoke(string name)
    {
        if (!this.Functions.TryGetValue(name, out var function))
        {
            throw new InvalidOperationException("The page defines no function " + name + ".");
        }

        function();
    }

    public void Eval(string code) => this.Evaluated.Add(code);
}

public class ScriptableTypeAttribute : Attribute
{
}

public class ScriptableMemberAttribute : Attribute
{
}
