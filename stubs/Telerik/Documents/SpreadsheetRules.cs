// Part of the Telerik Document Processing stand-in (namespaces Telerik.Documents.Spreadsheet.Model.DataValidation and
// .Drawing, which part 004 imports): the sheet name rules and the column width measure of the .xlsx writer.
namespace Telerik.Documents.Spreadsheet.Model.DataValidation
{
    internal static class SheetNameRules
    {
        /// <summary>A sheet name without : \ / ? * [ ], at most 31 characters, unique in the workbook.</summary>
        public static string Valid(string name, ISet<string> usedNames)
        {
            var cleaned = new string((name ?? string.Empty).Select(c => ":\\/?*[]".Contains(c) ? '_' : c).ToArray()).Trim('\'');
            if (string.IsNullOrWhiteSpace(cleaned)) cleaned = "Sheet";
            if (cleaned.Length > 31) cleaned = cleaned[..31];
            var candidate = cleaned;
            for (var number = 2; !usedNames.Add(candidate); number++)
            {
                var suffix = $" ({number})";
                candidate = (cleaned.Length + suffix.Length > 31 ? cleaned[..(31 - suffix.Length)] : cleaned) + suffix;
            }
            return candidate;
        }
    }
}

namespace Telerik.Documents.Spreadsheet.Model.Drawing
{
    internal static class PixelWidth
    {
        /// <summary>Column width in characters of the default font (7 pixels each, plus 5 pixels of padding).</summary>
        public static double ToCharacterWidth(double pixels) => Math.Max(0, Math.Truncate((pixels - 5) / 7 * 100 + 0.5) / 100);
    }
}
