/*
 * Holds two name-to-flag maps, one for tab pages and one for buttons, kept as the mutable
 * dictionaries passed in.
 */
namespace Zenrinia.Spa.Services.Application.Authorizations;

public class MainMenuAuthorizations
{
	public MainMenuAuthorizations(Dictionary<string, bool> tabPages, Dictionary<string, bool> buttons)
	{
		TabPages = tabPages;
		Buttons = buttons;
	}

	public Dictionary<String, Boolean> TabPages { get; }
	public Dictionary<String, Boolean> Buttons { get; }
}
