/*
 * Route constants, plus a lookup that turns the current location into a page title.
 */
namespace Zenrinia.Spa.Views.Pages;

public static class Routes
{
    public const string AccessDeniedPage = "access-denied";
    public const string HomePage = "";
    public const string LoginPage = "login";

    /// <summary>
    /// The title comes from the text after the last slash. For example, "/app/login" gives
    /// lastSlash 4, so the route is "login" and the login title is returned. A location with no
    /// slash, or with only a leading slash, gets an empty title.
    /// </summary>
    public static string GetPageTitle(string pageLocation)
    {
        var lastSlash = pageLocation.LastIndexOf("/", StringComparison.Ordinal);
        if (lastSlash <= 0)
        {
            return string.Empty;
        }
        
        var pageRoute = pageLocation[(lastSlash + 1)..];
        
        return pageRoute switch
        {
            AccessDeniedPage => string.Empty,
            HomePage => string.Empty,
            LoginPage => Resources.MainStrings.LoginPage_Title,
            _ => string.Empty
        };
    }
}
