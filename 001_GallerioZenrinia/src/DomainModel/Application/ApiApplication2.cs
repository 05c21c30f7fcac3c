/*
 * Holds an API client registration for a domain, with a name, an application type that defaults to
 * WebServer, a client id, a secret and a comma-separated scope string. GetScopes turns the scope
 * string into a list. The two static helpers generate new id and secret values for callers to
 * assign; the constructor leaves ClientId and ClientSecret unset.
 */
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class ApiApplication2 : BaseEntity
    {
        #region Constructors and parameters

        public ApiApplication2()
        {
            ApplicationName = string.Empty;
            Scope = string.Empty;

            ApplicationType = ApiApplicationType2.WebServer;
        }

        #endregion Constructors and parameters
        
        #region Properties

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long? IdCompaniesGroup { get; set; }

        public string ApplicationName { get; set; }
        public ApiApplicationType2 ApplicationType { get; set; }

        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string Scope { get; set; }

        public long? IdUserOperatedBy { get; set; }

        #endregion Properties

        #region Help methods

        /// <summary>
        /// Splits Scope on commas, trims each piece, drops blanks and skips repeats
        /// (case-sensitive), keeping first-seen order: " read, write ,read,," gives ["read",
        /// "write"]. A null or blank Scope yields an empty list.
        /// </summary>
        public List<string> GetScopes()
        {
            List<string> result = new List<string>();

            if (string.IsNullOrWhiteSpace(Scope))
            {
                return result;
            }

            var array = Scope.Split(',');
            foreach (string item in array)
            {
                string s = item.Trim();
                if (!string.IsNullOrWhiteSpace(s))
                {
                    if (!result.Contains(s))
                    {
                        result.Add(s);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fills 32 bytes from the cryptographic random generator and returns them as Base64, which
        /// is 44 characters ending in one '=' pad.
        /// </summary>
        public static string CreateNewClientSecret()
        {
            byte[] time = new byte[32]; // Use a 32-byte buffer for randomness

            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(time); // Fill buffer with random data
                return Convert.ToBase64String(time); // Convert to Base64 string
            }
        }


        /// <summary>
        /// Interleaves the 14-character local timestamp with the first 14 of the GUID's 32 hex
        /// digits, date character first, giving a 28-character id; the remaining GUID digits are
        /// not used.
        /// </summary>
        public static string CreateNewClientId()
        {
            string datePart = DateTime.Now.ToString("yyyyMMddHHmmss");
            string guidPart = Guid.NewGuid().ToString().Replace("-", string.Empty);

            // Alternating interleaving
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < 14; i++)
            {
                stringBuilder.Append(datePart[i]).Append(guidPart[i]);
            }
            return stringBuilder.ToString();
        }

        #endregion Help methods
    }
}
