namespace Zenrinia.Spa.Services.Application.Authorizations;

/// <summary>
/// Which main menu tabs and buttons the signed-in user may use.
/// </summary>
public interface IMainMenuAuthorizationsService
{
	MainMenuAuthorizations GetAuthorizations();
}
