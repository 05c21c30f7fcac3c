namespace Zenrinia.Spa.Util
{
    /// <summary>
    /// Where this library's own static files (images, icons) are served from.
    /// </summary>
    public static class ZenriniaSpaCommons
    {
        /// <summary>
        /// The library's static files are served under "_content/Zenrinia.Spa.Commons"; for
        /// example "/images/clock-32.png" gives "_content/Zenrinia.Spa.Commons/images/clock-32.png".
        /// </summary>
        public static string ToContentRoot(string path)
        {
            return "_content/Zenrinia.Spa.Commons" + path;
        }
    }
}
