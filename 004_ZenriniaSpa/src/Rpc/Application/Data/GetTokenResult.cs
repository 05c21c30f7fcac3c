using System;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    // Version del result data del servicio securityTokenIsValidated del RestPortal
    // Ahora solo hay que indicar si el pw ha caducado
    public class GetTokenResult
    {
        /// <summary>
        /// Declared nullable, unlike the other fields, so callers must check it first.
        /// </summary>
        public string? Token { get; set; }

        public DateTime Expiration { get; set; }

        public bool ChangePasswordRequired { get; set; }
    }

}
