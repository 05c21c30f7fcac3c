/*
 * Exposes the paths of 16-pixel icon files as static properties, each built by passing a path
 * under /icons to ZenriniaSpaCommons.ToContentRoot. Because these are expression-bodied getters,
 * ToContentRoot runs again on every read, so each read returns whatever that method yields at that
 * moment rather than a value fixed once at startup.
 */
namespace Zenrinia.Spa.Util
{
    public static class CommonsIcons
    {
        /// <summary>
        /// Property names follow the file names: the hyphenated file stem in Pascal case, with the
        /// pixel size as suffix.
        /// </summary>
        public static string Calendar16 => ZenriniaSpaCommons.ToContentRoot("/icons/calendar-16.png");
        public static string Copy16 => ZenriniaSpaCommons.ToContentRoot("/icons/copy-16.png");
        public static string Hierarchy16 => ZenriniaSpaCommons.ToContentRoot("/icons/hierarchy-16.png");
        public static string Latest16 => ZenriniaSpaCommons.ToContentRoot("/icons/latest-16.png");
        public static string Lock16 => ZenriniaSpaCommons.ToContentRoot("/icons/lock-16.png");
        public static string Manual16 => ZenriniaSpaCommons.ToContentRoot("/icons/manual-16.png");
        public static string Notes16 => ZenriniaSpaCommons.ToContentRoot("/icons/notes-16.png");
        public static string Paste16 => ZenriniaSpaCommons.ToContentRoot("/icons/paste-16.png");
        public static string Play16 => ZenriniaSpaCommons.ToContentRoot("/icons/play-16.png");
        public static string PlusGreen16 => ZenriniaSpaCommons.ToContentRoot("/icons/plus-green-16.png");
        public static string Settings16 => ZenriniaSpaCommons.ToContentRoot("/icons/settings-16.png");
        public static string Switch16 => ZenriniaSpaCommons.ToContentRoot("/icons/switch-16.png");
        public static string Timecard16 => ZenriniaSpaCommons.ToContentRoot("/icons/timecard-16.png");
        public static string Totalizer16 => ZenriniaSpaCommons.ToContentRoot("/icons/totalizer-16.png");
    }
}
