using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.SysZenrinia;
/// <summary>
/// Questo comando è collegato al comando omonimo su sql server (ZenriniaSys)
/// </summary>
public class User2 : BaseEntity
{
    /// <summary>
    /// Fields default to empty strings so a new user never carries null name or hash values.
    /// </summary>
    public User2()
    {
        Name = string.Empty;
        PasswordHash = string.Empty;
        DisplayName = string.Empty;
    }

    public string Name { get; set; }
    public string PasswordHash { get; set; }
    public string DisplayName { get; set; }

    public override string ToString()
    {
        return Name;
    }
}
