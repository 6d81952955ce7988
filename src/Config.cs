/*
 * Holds the Bing Maps key that StreetsideMapView passes to its view model.
 */
namespace BMv7.SilverlightStreetsideModule
{
    public static class Config
    {
        public static string BingMapsKey = "YOUR_BING_MAPS_KEY";
    }
}
