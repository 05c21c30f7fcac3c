/*
 * Shared web size: the default maximum dialog width, as a CSS length.
 */
using JetBrains.Annotations;

namespace Zenrinia.Spa.Util;

[PublicAPI]
public static class WebSizes {
    public const string DialogMaxDefaultWidth = "940px";
}
