// Stand-in for the map control: it keeps its view, checks no key and draws nothing.
using System;
using System.Windows;

namespace Microsoft.Maps.MapControl;

public class Map : UIElement
{
    private MapMode mode;

    public Map()
    {
        this.mode = new MapMode { Map = this };
    }

    public event EventHandler ViewChangeEnd;

    public ApplicationIdCredentialsProvider CredentialsProvider { get; set; }

    public AnimationLevel AnimationLevel { get; set; }

    // A new mode opens on the view of the one it replaces.
    public MapMode Mode
    {
        get => this.mode;
        set
        {
            value.Center = this.mode.Center;
            value.ZoomLevel = this.mode.ZoomLevel;
            value.Map = this;
            this.mode = value;
            this.OnViewChangeEnd();
        }
    }

    public Location Center { get => this.Mode.Center; set => this.Mode.Center = value; }

    public double ZoomLevel { get => this.Mode.ZoomLevel; set => this.Mode.ZoomLevel = value; }

    /// <summary>
    /// ViewChangeEnd fires at once on every center, zoom or mode set in this stub, while the real
    /// control raises it once the view has finished changing.
    /// </summary>
    internal void OnViewChangeEnd() => this.ViewChangeEnd?.Invoke(this, EventArgs.Empty);
}

public class MapMode
{
    private Location center;
    private double zoomLevel;

    internal Map Map { get; set; }

    public Location Center
    {
        get => this.center;
        set
        {
            this.center = value;
            this.Map?.OnViewChangeEnd();
        }
    }

    public double ZoomLevel
    {
        get => this.zoomLevel;
        set
        {
            this.zoomLevel = value;
            this.Map?.OnViewChangeEnd();
        }
    }
}

public record Location(double Latitude, double Longitude);

public record ApplicationIdCredentialsProvider(string ApplicationId);

public enum AnimationLevel
{
    Full,
    None,
}
