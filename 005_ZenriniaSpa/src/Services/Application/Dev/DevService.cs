/*
 * Fills a login model with the test user name and password from IAppConfiguration, overwriting any
 * existing values. A null model throws ArgumentNullException.
 */
using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.Services.Application.Dev;

public class DevService : IDevService
{
	private readonly IAppConfiguration _appConfiguration;

	public DevService(IAppConfiguration appConfiguration)
	{
		_appConfiguration = appConfiguration;
	}

	public void PopulateLoginModel(UserLoginModel model)
	{
		if (model is null)
			throw new ArgumentNullException(nameof(model));

		model.UserName = _appConfiguration.TestMainUserName;
		model.Password = _appConfiguration.TestMainPassword;
	}
}
