/*
 * Makes a string usable as a file name by dropping characters that are not allowed, or by turning
 * them into underscores.
 */
namespace Zenrinia.Commons.Util
{
    public static class UtilFile
    {
        /// <summary>
        /// Removes the characters a file name cannot hold; with replaceWithUnderscore they become "_"
        /// instead.
        /// </summary>
        public static string StripInvalidFileNameChars(string fileName, bool replaceWithUnderscore)
        {
            // Adding the fixed list keeps the result the same on platforms whose own invalid list
            // is shorter.
            char[] invalidChars = Path.GetInvalidFileNameChars().Union(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).ToArray();
            var result = new System.Text.StringBuilder(fileName.Length);
            foreach (char c in fileName)
            {
                if (!invalidChars.Contains(c))
                    result.Append(c);
                else if (replaceWithUnderscore)
                    result.Append('_');
            }
            return result.ToString();
        }
    }
}
