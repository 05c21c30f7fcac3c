/*
 * Declares an empty service class that adds no members or behaviour.
 */
namespace Zenrinia.Spa.Services;

public class BrowserHelperService : IBrowserHelperService
{

}
