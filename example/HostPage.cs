/*
 * Expects three arguments: a latitude, a longitude and the name of a page function. That function
 * only counts its calls, so each printed line shows whether the exit path reached it, along with
 * both map centers, the full-screen state and every script handed to Eval.
 */
#:project ../src/BMv7.SilverlightStreetsideModule.csproj
// Plays the page: starts the module as the plug-in does, then drives it as its script and a user would.
using System.Windows.Browser;
using System.Windows.Controls;
using BMv7.SilverlightStreetsideModule;
using BMv7.SilverlightStreetsideModule.ViewModels;
using Microsoft.Maps.MapControl;

var app = new App();
app.Start();
var view = (UserControl)((Grid)((UserControl)app.RootVisual).Content).Children[0];
var map = (Map)view.FindName("Map");
var hidden = 0;
HtmlPage.Window.Functions[args[2]] = () => hidden++;
var slMap = (StreetsideMapViewModel)HtmlPage.ScriptableObjects["SLMap"];

void Show(string step) => Console.WriteLine($"{step}: map {map.Center} zoom {map.ZoomLevel} {map.Mode.GetType().Name}, mini map "
    + $"{((Map)view.FindName("MiniMap")).Center}, full screen {app.Host.Content.IsFullScreen}, {args[2]} called {hidden}, "
    + $"Eval [{string.Join(", ", HtmlPage.Window.Evaluated)}]");

slMap.SetHideMapMethod(args[2]);
Show("SetHideMapMethod");
// double.Parse uses the current culture, so a coordinate it cannot read throws FormatException
// before the view changes.
slMap.SetMapView(double.Parse(args[0]), double.Parse(args[1]));
Show("SetMapView");
((Button)view.FindName("FullScreenBtn")).Press();
Show("FullScreenBtn");
((Button)view.FindName("ExitBtn")).Press();
Show("ExitBtn");
