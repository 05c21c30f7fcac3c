/*
 * Shows a point on a map in a modal window. Show stores the longitude and latitude and makes the
 * dialog visible. BuildRenderTree then draws a window holding three things: an iframe of an
 * OpenStreetMap embed page around the point, the coordinates as text, and a close button. Both the
 * window's own close and the button call Close, which hides the dialog; while it is hidden nothing
 * at all is rendered.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Dialogs;

/// <summary>
/// Modal showing a point on an OpenStreetMap map, with its coordinates.
/// </summary>
public sealed class GeolocationMapDialog : ComponentBase
{
    private double _longitude;
    private double _latitude;

    private bool IsVisible { get; set; }

    /// <summary>
    /// Callers run this outside the render cycle, so it asks for a render itself. Calling it again
    /// while the dialog is open only moves the point.
    /// </summary>
    public void Show(double longitude, double latitude)
    {
        _longitude = longitude;
        _latitude = latitude;
        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// The embedded map of a small area around the point, with a marker on it.
    /// </summary>
    private string GetMapUrl()
    {
        // Half the side of the box, in degrees. For longitude 12.5 and latitude 41.9 the bbox is
        // 12.495,41.895,12.505,41.905 (west, south, east, north) and the marker is 41.9,12.5,
        // latitude first. Invariant culture keeps the decimal point a dot, and the format keeps at
        // most six decimals.
        const double margin = 0.005;
        string Coordinate(double value) => value.ToString("0.######", CultureInfo.InvariantCulture);

        return "https://www.openstreetmap.org/export/embed.html?bbox="
               + $"{Coordinate(_longitude - margin)},{Coordinate(_latitude - margin)},{Coordinate(_longitude + margin)},{Coordinate(_latitude + margin)}"
               + $"&layer=mapnik&marker={Coordinate(_latitude)},{Coordinate(_longitude)}";
    }

    private void Close()
    {
        IsVisible = false;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Hidden means an empty render, so the window and iframe are removed rather than hidden,
        // and the map page loads again on every Show.
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "geolocation-map-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "ShowClose", true);
        builder.AddAttribute(5, "OnClosing", Close);
        builder.AddAttribute(6, "Title", new RenderFragment(titleBuilder => titleBuilder.AddContent(7, AppStrings.Commons_ShowGeolocationMap)));
        builder.AddAttribute(8, "Content", new RenderFragment(contentBuilder =>
        {
            contentBuilder.OpenElement(9, "iframe");
            contentBuilder.AddAttribute(10, "class", "geolocation-map-dialog__map");
            contentBuilder.AddAttribute(11, "src", GetMapUrl());
            contentBuilder.AddAttribute(12, "width", "600");
            contentBuilder.AddAttribute(13, "height", "400");
            contentBuilder.CloseElement();

            contentBuilder.OpenElement(14, "div");
            contentBuilder.AddAttribute(15, "class", "geolocation-map-dialog__coordinates");
            contentBuilder.AddContent(16, $"{_latitude.ToString(CultureInfo.InvariantCulture)}, {_longitude.ToString(CultureInfo.InvariantCulture)}");
            contentBuilder.CloseElement();

            contentBuilder.OpenComponent<CloseWindowButton>(17);
            contentBuilder.AddAttribute(18, "OnClick", EventCallback.Factory.Create(this, Close));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
