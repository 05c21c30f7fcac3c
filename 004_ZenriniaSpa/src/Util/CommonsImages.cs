/*
 * Exposes paths of image files under /images, each resolved through
 * ZenriniaSpaCommons.ToContentRoot on every property read, in the same way as the icon paths.
 */
namespace Zenrinia.Spa.Util
{
    public static class CommonsImages
    {
        public static string AbsencePlan32 => ZenriniaSpaCommons.ToContentRoot("/images/absence-plan-32.png");
        public static string Clock32 => ZenriniaSpaCommons.ToContentRoot("/images/clock-32.png");
        public static string FreeRequest32 => ZenriniaSpaCommons.ToContentRoot("/images/free-request-32.png");
        public static string PlusGreen32 => ZenriniaSpaCommons.ToContentRoot("/images/plus-green-32.png");
        public static string TimeMap32 => ZenriniaSpaCommons.ToContentRoot("/images/time-map-32.png");
        /// <summary>
        /// This member points at a 16-pixel file, while the other members here point at 32-pixel
        /// files.
        /// </summary>
        public static string Totalizers16 => ZenriniaSpaCommons.ToContentRoot("/images/totalizers-16.png");
    }
}
