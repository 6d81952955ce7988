/*
 * Checks the module through the stubs. Each test gets a fresh App started in the constructor, then
 * takes the view from the first child of MainPage's LayoutRoot and the view model from the SLMap
 * scriptable object. The tests cover the key and mode at start, SetMapView and center syncing, the
 * full-screen toggle, the exit path with and without a hide method, and an unhandled error
 * reported to the page.
 */
using System.Windows;
using System.Windows.Browser;
using BMv7.SilverlightStreetsideModule.ViewModels;
using BMv7.SilverlightStreetsideModule.Views;
using Microsoft.Maps.MapControl;
using Microsoft.Maps.MapControl.ExtendedModes;
using Xunit;

namespace BMv7.SilverlightStreetsideModule.Tests;

// One class: the tests share the page, so they run one at a time.
public class ModuleTests
{
    private int hidden;
    private StreetsideMapView view;
    private StreetsideMapViewModel slMap;

    public ModuleTests()
    {
        // HtmlPage is static, so the previous test's objects and Eval scripts are cleared.
        // Functions is not cleared, but "hide" is replaced so that it counts into this instance.
        HtmlPage.ScriptableObjects.Clear();
        HtmlPage.Window.Evaluated.Clear();
        HtmlPage.Window.Functions["hide"] = () => this.hidden++;
        new App().Start();
        this.view = (StreetsideMapView)((MainPage)Application.Current.RootVisual).LayoutRoot.Children[0];
        this.slMap = (StreetsideMapViewModel)HtmlPage.ScriptableObjects["SLMap"];
    }

    private bool FullScreen => Application.Current.Host.Content.IsFullScreen;

    [Fact]
    public void StartShowsTheKeyedStreetsideMapAndRegistersSLMap()
    {
        Assert.Equal(Config.BingMapsKey, this.view.Map.CredentialsProvider.ApplicationId);
        Assert.Equal(Config.BingMapsKey, this.view.MiniMap.CredentialsProvider.ApplicationId);
        Assert.IsType<StreetsideMode>(this.view.Map.Mode);
    }

    [Fact]
    public void SetMapViewOpensStreetsideThereAndTheMapsKeepOneCenter()
    {
        var map = this.view.Map;
        var mode = map.Mode;
        this.slMap.SetMapView(47.6, -122.3);
        Assert.Equal(new Location(47.6, -122.3), map.Center);
        Assert.Equal(20, map.ZoomLevel);
        Assert.Equal(AnimationLevel.None, map.AnimationLevel);
        Assert.IsType<StreetsideMode>(map.Mode);
        Assert.NotSame(mode, map.Mode);
        Assert.Equal(map.Center, this.view.MiniMap.Center);

        // The stub raises ViewChangeEnd synchronously on each center set, so the next assertion
        // can hold without any queued dispatcher work.
        this.view.MiniMap.Center = new Location(1, 2);
        Assert.Equal(new Location(1, 2), map.Center);
    }

    [Fact]
    public void ExitLeavesFullScreenAndCallsTheHideMethodOnlyWhenSet()
    {
        // No hide method is set yet, so the first press must report no error to the page.
        this.view.ExitBtn.Press();
        Assert.Empty(HtmlPage.Window.Evaluated);

        this.slMap.SetHideMapMethod("hide");
        this.view.FullScreenBtn.Press();
        this.view.ExitBtn.Press();
        Assert.False(this.FullScreen);
        Assert.Equal(1, this.hidden);
    }

    [Fact]
    public void FullScreenButtonTurnsFullScreenOnAndOff()
    {
        this.view.FullScreenBtn.Press();
        Assert.True(this.FullScreen);
        this.view.FullScreenBtn.Press();
        Assert.False(this.FullScreen);
    }

    [Fact]
    public void AnUnhandledErrorIsHandledAndReportedToThePage()
    {
        this.slMap.SetHideMapMethod("missing");
        // Press runs through Application.Call. Invoking the missing function throws, so this test
        // needs the module's UnhandledException handler to set Handled; otherwise Call rethrows
        // and the test fails.
        this.view.ExitBtn.Press();
        var report = Assert.Single(HtmlPage.Window.Evaluated);
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application The page defines no function missing", report);
    }
}
