/*
 * Builds map URLs for a coordinate pair: a static map image URL plus links to Google Maps and Bing
 * Maps. Coordinates are always formatted with the en-US culture, so the decimal separator is a
 * dot. The URLs need the dot because a comma already separates latitude from longitude.
 */
using System.Globalization;

namespace Zenrinia.Spa.Services.Application;

public class GeolocationService : IGeolocationService
{
    /// <summary>
    /// Fixed culture, so 45.5 is written "45.5" even when the user's culture would write "45,5".
    /// </summary>
    private static readonly CultureInfo _culture = new("en-US");
    private readonly IAppInfoService _appInfoService;

    public GeolocationService(IAppInfoService appInfoService)
    {
        _appInfoService = appInfoService;
    }

    public string GetStaticMapUrl(double latitude, double longitude)
    {
        var url = "https://maps.googleapis.com/maps/api/staticmap?center=";

        var latStr = FormatDouble(latitude);
        var lonStr = FormatDouble(longitude);

        url += latStr + "," + lonStr;
        url += "&zoom=15&size=512x512&maptype=roadmap";
        // %7C is the percent-encoded '|' character; the marker repeats the same coordinates as the
        // map center.
        url += "&markers=color:red%7C%7C" + latStr + "," + lonStr;

        string key;
        // The key depends on IsItalianInstallation, which is also true for localhost addresses.
        if (_appInfoService.IsItalianInstallation)
            key = "YOUR_GOOGLE_MAPS_API_KEY_PRIMARY";
        else
            key = "YOUR_GOOGLE_MAPS_API_KEY_SECONDARY";

        url += "&key=" + key;

        return url;
    }

    public string GetGoogleLink(double latitude, double longitude)
    {
        // {0} and {1} are each used twice, filling both the view center and the query location.
        var format = "https://maps.google.com/maps/@{0},{1},16z?q=loc:{0},{1}";
        var latStr = FormatDouble(latitude);
        var lonStr = FormatDouble(longitude);

        var result = String.Format(format, latStr, lonStr);

        return result;
    }

    public string GetBingLink(double latitude, double longitude, string? markName = null)
    {
        // The default label is already percent-encoded; a caller's label is escaped with
        // EscapeDataString, so spaces become %20 in both cases and braces cannot act as
        // placeholders in the format string.
        if (markName == null)
        {
            markName = "Posizione%20Timbratura";
        }
        else
        {
            markName = Uri.EscapeDataString(markName);
        }

        var format = "https://bing.com/maps/default.aspx?cp={0}~{1}&lvl=15&sp=point.{0}_{1}_" + markName;

        var latStr = FormatDouble(latitude);
        var lonStr = FormatDouble(longitude);

        var result = String.Format(format, latStr, lonStr);

        return result;
    }

    private static string FormatDouble(double d)
    {
        return d.ToString(_culture);
    }
}
