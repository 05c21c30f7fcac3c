/*
 * Carries a login form's user name and password plus a validation message, all starting empty.
 */
namespace Zenrinia.Spa.Model.Application;

public class UserLoginModel
{
    public string UserName { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    public string ValidationMessage { get; set; } = string.Empty;
}
