/*
 * Holds string key constants for pay export custom configuration properties, grouped into Detail
 * keys and Header keys.
 */
namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Property keys used in custom configurations
    /// </summary>
    public static class CCustomConfigurationProperties
    {
        public static class PayExport
        {
            /// <summary>
            /// Each value is a compile-time constant copied into the code that uses it. Changing a
            /// value takes effect there only after that code is rebuilt.
            /// </summary>
            public static class Detail
            {
                public const string Index = "index";
                public const string FieldType = "fieldType";
                public const string CharLength = "charLength";
                public const string Format = "format";
                public const string FillerChar = "fillerChar";
                public const string Alignment = "alignment";
            }

            /// <summary>
            /// Header keys sit apart from the Detail keys above, so the same key text could appear
            /// in both groups without clashing in code.
            /// </summary>
            public static class Header
            {
                public const string FieldSeparator = "fieldSeparator";
                public const string RowSeparator = "rowSeparator";
                public const string ExportSingleDays = "exportSingleDays";
                public const string TimeFormat = "timeFormat";
            }
        }
    }
}
