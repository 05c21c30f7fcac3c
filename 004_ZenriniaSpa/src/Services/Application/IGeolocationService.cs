/*
 * Builds map URLs from a latitude and longitude: one static map URL and two external map links,
 * one of which takes an optional mark name.
 */
namespace Zenrinia.Spa.Services.Application;

public interface IGeolocationService {
    
    string GetStaticMapUrl(double latitude, double longitude);
    
    string GetBingLink(double latitude, double longitude, string markName = null);
    
    string GetGoogleLink(double latitude, double longitude);
}
