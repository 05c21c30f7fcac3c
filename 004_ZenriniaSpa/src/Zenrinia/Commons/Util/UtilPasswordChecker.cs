namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// Rates a password's strength.
    /// </summary>
    public static class UtilPasswordChecker
    {
        /// <summary>
        /// An empty password is Blank. Otherwise one point each for: at least 8 characters, at least
        /// 12 characters, both lower and upper case letters, a digit, a character that is neither
        /// letter nor digit; with a minimum of VeryWeak. For example "abc" is VeryWeak and
        /// "Abcdef12!" is Strong.
        /// </summary>
        public static PasswordStrength GetPasswordStrength(string? password)
        {
            if (string.IsNullOrEmpty(password))
                return PasswordStrength.Blank;

            var score = 0;
            if (password.Length >= 8)
                score++;
            if (password.Length >= 12)
                score++;
            if (password.Any(char.IsLower) && password.Any(char.IsUpper))
                score++;
            if (password.Any(char.IsDigit))
                score++;
            if (password.Any(o => !char.IsLetterOrDigit(o)))
                score++;

            return (PasswordStrength)Math.Max(score, (int)PasswordStrength.VeryWeak);
        }
    }
}
