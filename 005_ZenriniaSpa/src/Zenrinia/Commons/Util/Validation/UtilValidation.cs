using System.Net.Mail;

namespace Zenrinia.Commons.Util.Validation;

/// <summary>
/// Checks used by the edit dialogs' validators.
/// </summary>
public static class UtilValidation
{
    /// <summary>
    /// Two names are the same when they are equal ignoring case and surrounding blanks; a missing
    /// name is the same as an empty one.
    /// </summary>
    public static bool SameName(this string? name1, string? name2)
    {
        return string.Equals((name1 ?? string.Empty).Trim(), (name2 ?? string.Empty).Trim(),
            StringComparison.CurrentCultureIgnoreCase);
    }

    /// <summary>
    /// True for a single e-mail address such as "name@domain.it".
    /// </summary>
    public static bool ValidateEmail(string? email)
    {
        if (string.IsNullOrWhiteSpace(email))
            return false;

        var text = email.Trim();

        return MailAddress.TryCreate(text, out var address)
               && address.Address == text
               && address.Host.Contains('.');
    }
}
