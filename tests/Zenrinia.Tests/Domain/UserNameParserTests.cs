/*
 * Feeds five typed names to UserNameParser.Parse and checks the user, domain, super user and
 * validity of each.
 */
using Gallerio.Zenrinia.Util.Application;
using Xunit;

namespace Zenrinia.Tests.Domain
{
    // Sign-in splits the typed name into user, domain and optional super user.
    public class UserNameParserTests
    {
        /// <summary>
        /// Only the first two @ split the name: in "u1@dom@a@b" everything after the second @,
        /// "a@b", is the super user, and a name without any @ parses as invalid with an empty
        /// domain.
        /// </summary>
        [Theory]
        [InlineData("u1@dom", "u1", "dom", "", true)]
        [InlineData("u1@dom@su1", "u1", "dom", "su1", true)]
        [InlineData("u1@dom@a@b", "u1", "dom", "a@b", true)]
        [InlineData("u1", "u1", "", "", false)]
        [InlineData("", "", "", "", false)]
        public void Parse_splits_user_domain_and_super_user(string input, string user, string domain, string superUser, bool valid)
        {
            var parsed = UserNameParser.Parse(input);

            Assert.Equal(user, parsed.User);
            Assert.Equal(domain, parsed.Domain);
            Assert.Equal(superUser, parsed.SuperUser);
            Assert.Equal(valid, parsed.IsValid);
        }
    }
}
