// Stand-in for the map control's street-level mode.
namespace Microsoft.Maps.MapControl.ExtendedModes;

public class StreetsideMode : MapMode
{
}
