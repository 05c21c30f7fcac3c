/*
 * Carries the credentials and company scope for a token request; strings start empty and
 * IdCompanyRestriction starts at zero.
 */
namespace Zenrinia.Spa.Rpc.Application.Data
{
    public class GetTokenArgs
    {
        public string Domain { get; set; } = string.Empty;

        public string Username { get; set; } = string.Empty;

        public string SuperUser { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public long IdCompanyRestriction { get; set; }
    }
}
