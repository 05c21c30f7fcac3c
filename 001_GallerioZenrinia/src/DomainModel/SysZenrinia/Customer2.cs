/*
 * Customer record with a company name, a domain name and FTP and admin user and password fields,
 * all set to empty strings by the constructor.
 */
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.SysZenrinia;
/// <summary>
/// Questo comando è collegato al comando omonimo su sql server (ZenriniaSys)
/// </summary>
public class Customer2 : BaseEntity
{
    public Customer2()
    {
        CompanyName = string.Empty;
        ZenriniaDomainName = string.Empty;
        ZenriniaFtpUser = string.Empty;
        ZenriniaFtpPassword = string.Empty;
        ZenriniaAdminUser = string.Empty;
        ZenriniaAdminPassword = string.Empty;
    }

    public string CompanyName { get; set; }
    public string ZenriniaDomainName { get; set; }
    public string ZenriniaFtpUser { get; set; }
    public string ZenriniaFtpPassword { get; set; }
    public string ZenriniaAdminUser { get; set; }
    public string ZenriniaAdminPassword { get; set; }

    public override string ToString()
    {
        // Yields CompanyName [ZenriniaDomainName]; with both fields still empty the text is " []".
        return CompanyName + " [" + ZenriniaDomainName + "]";
    }
}
