using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.Services.Application.Dev;

/// <summary>
/// Development helpers; the registered implementation does nothing.
/// </summary>
public interface IDevService
{
	void PopulateLoginModel(UserLoginModel model);
}
