/*
 * Represents an application user within a domain: login name, description, email, password hash,
 * admin and type settings, a change-password flag and an optional linked employee. The constructor
 * starts all string fields empty. SplitFullUserName breaks a "name@domain" login into its parts,
 * and SetPasswordClearText replaces the stored hash with UtilCrypto.GetSHA1Hash of the given text.
 */
using System;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class User2 : BaseEntity
    {
        public User2()
        {
            Name = string.Empty;
            Description = string.Empty;
            Email = string.Empty;
            PasswordHash = string.Empty;
        }

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        /// <summary>
        /// Login del usuario
        /// </summary>
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Contiene una versión hasheada 1 vez SHA1 del password en claro
        /// </summary>
        public string PasswordHash { get; set; }

        /// <summary>
        /// To indicate that this user is the domain admin
        /// </summary>
        public bool IsAdminUser { get; set; }

        /// <summary>
        /// User level type
        /// </summary>
        public UserType2 Type { get; set; }

        /// <summary>
        /// If true, after login the user will be redirected to the change password page.
        /// </summary>
        public bool ChangePasswordRequired { get; set; }

        /// <summary>
        /// Email of this user.
        /// To associate some automatic notifications
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// If not null, this user definishes the scopes of employeees and companies
        /// </summary>
        public long? IdLinkedEmployee { get; set; }
        
        /// <summary>
        /// The login name is the entity's display description.
        /// </summary>
        public override string GetEntityDescription()
        {
            return Name;
        }

        /// <summary>
        /// Splits at the first '@'. For example, "admin@main" gives name "admin" and domain "main",
        /// and "a@b@c" gives "a" and "b@c". A leading '@' gives an empty name. Input without '@'
        /// gives two empty strings, not the whole input as the name. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public static void SplitFullUserName(string fullUserName, out string name, out string domain)
        {
            var index = fullUserName.IndexOf('@');
            if (index > -1)
            {
                name = fullUserName.Substring(0, index);
                domain = fullUserName.Substring(index + 1);
            }
            else
            {
                name = string.Empty;
                domain = string.Empty;
            }
        }

        public void SetPasswordClearText(string passwordClearText)
        {
            // Only the hash result is stored on the entity; the clear text passed in is not kept.
            this.PasswordHash = UtilCrypto.GetSHA1Hash(passwordClearText);
        }
    }
}
