using System;

namespace Gallerio.Zenrinia.Util.Application
{
    /// <summary>
    /// Represents a parsed user name, containing user, domain, and super user information.
    /// </summary>
    public class ParsedUserName
    {
        /// <summary>
        /// Leaves every part empty and IsValid false.
        /// </summary>
        public ParsedUserName()
        {
            User = string.Empty; ;
            Domain = string.Empty;
            SuperUser = string.Empty;
        }

        public ParsedUserName(string user, string domain, string superUser)
        {
            User = user;
            Domain = domain;
            SuperUser = superUser;

            // Valid only with a non-blank user and domain. The super user is optional.
            IsValid = !string.IsNullOrWhiteSpace(domain) && !string.IsNullOrWhiteSpace(user);
        }

        /// <summary>
        /// Gets a value indicating whether parsed username has user and domain information.
        /// </summary>
        public bool IsValid { get; }
        /// <summary>
        /// Gets the user name.
        /// </summary>
        public string User { get; }

        /// <summary>
        /// Gets the domain name.
        /// </summary>
        public string Domain { get; }


        /// <summary>
        /// Gets the super user name.
        /// </summary>
        public string SuperUser { get; }
    }
    public abstract class UserNameParser
    {
        /// <summary>
        /// Parses a full username into its components.
        /// </summary>
        /// <param name="fullUsername">The full username to parse.</param>
        /// <returns>A ParsedUserName object containing the parsed components.</returns>
        public static ParsedUserName Parse(string fullUsername)
        {
            // Null or empty input gives an invalid empty result. Whitespace-only input continues
            // and ends up invalid because it has no domain.
            if(string.IsNullOrEmpty(fullUsername))
            {
                return new ParsedUserName();
            }


            string? user; string? domain;


            string? superUser = string.Empty;

            var delimiterIndex = fullUsername.IndexOf('@');

            if (delimiterIndex == -1) // No domain specified. By default, domain is empty.
            {
                return new ParsedUserName(fullUsername, string.Empty, string.Empty);
            }



            // Splits at the first '@'. Example: "u1@dom@su1" gives user "u1", domain "dom" and
            // super user "su1", while "u1@dom@a@b" gives super user "a@b".
            user = fullUsername.Substring(0, delimiterIndex);
            domain = fullUsername.Substring(delimiterIndex + 1);

            delimiterIndex = domain.IndexOf('@');

            if (delimiterIndex > -1)
            {
                superUser = domain.Substring(delimiterIndex + 1);
                domain = domain.Substring(0, delimiterIndex);
            }

            return new ParsedUserName(user, domain, superUser);
        }
    }
}
