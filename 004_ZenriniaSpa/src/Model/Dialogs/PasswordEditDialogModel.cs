/*
 * Keeps a password together with a strength rating that is recomputed each time the password is
 * set. A localized label and a percentage are both derived from that rating.
 */
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Model.Dialogs
{
    public class PasswordEditDialogModel
    {
        //Now the Password holds the Setter and Getter for the PasswordStrenght uiproperty
        private string _password = string.Empty;
        public string Password
        {
            get { return _password; }
            set 
            { 
                _password = value;
                PasswordStrength = UtilPasswordChecker.GetPasswordStrength(value);
            }
        }
        public PasswordStrength PasswordStrength { get; private set; }
        public string PasswordStrengthDescription
        { get { return UtilAppLocalization.GetEnumLabel(PasswordStrength); } }
        /// <summary>
        /// Multiplies the enum's numeric value by 20, so a strength whose underlying value is 3
        /// yields 60.
        /// </summary>
        public double PasswordStrengthPercent
        { get { return 20*((int)PasswordStrength); } }
    }
}
