/*
 * Wires a StreetsideMapView to Bing Maps and exposes two methods to page script. The constructor
 * sets credentials on both maps, puts the main map in Streetside mode, and keeps the main and mini
 * map centers matched after each view change. The exit button leaves full screen and fades the map
 * out. When that fade completes, the script function whose name the page gave through
 * SetHideMapMethod is invoked. SetMapView moves the map to a location and fades it in.
 */
using System.Windows;
using System.Windows.Browser;
using BMv7.SilverlightStreetsideModule.Views;
using Microsoft.Maps.MapControl;
using Microsoft.Maps.MapControl.ExtendedModes;

namespace BMv7.SilverlightStreetsideModule.ViewModels
{
    [ScriptableType]
    public class StreetsideMapViewModel
    {
        private string _hideMapMethod = string.Empty;
        private StreetsideMapView _mapView;

        public StreetsideMapViewModel(StreetsideMapView mapView, string bingMapsKey)
        {
            this._mapView = mapView;
            this._mapView.Map.CredentialsProvider = new ApplicationIdCredentialsProvider(bingMapsKey);
            this._mapView.MiniMap.CredentialsProvider = new ApplicationIdCredentialsProvider(bingMapsKey);
            this._mapView.Map.Mode = new StreetsideMode();
            this._mapView.Map.ViewChangeEnd += (s, a) =>
            {
                // Copies only when the centers differ, so a center that already matches is not set
                // again.
                if(this._mapView.MiniMap.Center != this._mapView.Map.Center)
                {
                    this._mapView.MiniMap.Center = this._mapView.Map.Center;
                }
            };

            this._mapView.MiniMap.ViewChangeEnd += (s, a) =>
            {
                if (this._mapView.MiniMap.Center != this._mapView.Map.Center)
                {
                    this._mapView.Map.Center = this._mapView.MiniMap.Center;
                }
            };

            this._mapView.FadeOutMap.Completed += (s, a) =>
            {
                // Empty or whitespace means the page never registered a callback, so the fade ends
                // with no script call.
                if (!string.IsNullOrWhiteSpace(this._hideMapMethod))
                {
                    HtmlPage.Window.Invoke(this._hideMapMethod);
                }
            };

            this._mapView.ExitBtn.Click += (s, a) =>
            {
                if (Application.Current.Host.Content.IsFullScreen)
                {
                    Application.Current.Host.Content.IsFullScreen = false;
                }

                this._mapView.FadeOutMap.Begin();
            };

            this._mapView.FullScreenBtn.Click += (s, a) => Application.Current.Host.Content.IsFullScreen = !Application.Current.Host.Content.IsFullScreen;
        }

        [ScriptableMember]
        public void SetHideMapMethod(string method)
        {
            this._hideMapMethod = method;
        }

        [ScriptableMember]
        public void SetMapView(double lat, double lon)
        {
            // With AnimationLevel None the map jumps to the location instead of animating there.
            this._mapView.Map.AnimationLevel = AnimationLevel.None;
            this._mapView.Map.Mode.Center = new Location(lat, lon);
            this._mapView.Map.ZoomLevel = 20;
            this._mapView.Map.Mode = new StreetsideMode();
            this._mapView.FadeInMap.Begin();
        }
    }
}
