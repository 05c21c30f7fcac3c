/*
 * Outcome of a user password renewal; both flags start false.
 */
namespace Zenrinia.Spa.Rpc.Application.Data
{
    public class RenewUserPasswordResult
    {
        public bool Success { get; set; } = false;

        public bool AuthenticationFailed { get; set; } = false;
    }
}
