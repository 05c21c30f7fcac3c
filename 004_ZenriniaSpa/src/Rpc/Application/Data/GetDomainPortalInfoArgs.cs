/*
 * Holds the identifiers sent to look up portal information for a domain; every field starts as an
 * empty string, not null.
 */
namespace Zenrinia.Spa.Rpc.Application.Data
{
    public class GetDomainPortalInfoArgs
    {
        public string DomainName { get; set; } = string.Empty;

        public string DomainGuid { get; set; } = string.Empty;

        public string CompanyCode1 { get; set; } = string.Empty;

        public string CompanyCode2 { get; set; } = string.Empty;

        public string CompanyTerminalCode { get; set; } = string.Empty;
    }
}
