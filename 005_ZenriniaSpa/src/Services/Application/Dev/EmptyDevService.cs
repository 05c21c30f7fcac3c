/*
 * Implements IDevService with a no-op that leaves the login model unchanged.
 */
using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.Services.Application.Dev;

public class EmptyDevService : IDevService
{
	public void PopulateLoginModel(UserLoginModel model)
	{

	}
}
