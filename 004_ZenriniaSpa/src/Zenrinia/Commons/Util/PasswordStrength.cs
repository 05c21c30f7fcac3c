namespace Zenrinia.Commons.Util
{
    /// <summary>
    /// How strong a password is, from none (empty) to very strong; each step is a fifth of the
    /// strength bar.
    /// </summary>
    public enum PasswordStrength
    {
        Blank = 0,
        VeryWeak = 1,
        Weak = 2,
        Medium = 3,
        Strong = 4,
        VeryStrong = 5
    }
}
