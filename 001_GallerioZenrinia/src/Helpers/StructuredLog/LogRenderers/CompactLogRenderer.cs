/*
 * Turns a LogSection tree into indented plain text by depth-first recursion. It writes one line
 * per section title or message, indented two spaces per nesting level. Message levels are not
 * written.
 */
using System.Text;
using Gallerio.Zenrinia.Helpers.StructuredLog.LogItems;

namespace Gallerio.Zenrinia.Helpers.StructuredLog.LogRenderers
{
    public static class CompactLogRenderer
    {
        public static string SerializedLogToCompactString(LogSection logSection)
        {
            StringBuilder sb = new();
            AppendLogItemToCompactString(logSection, sb, 0);
            return sb.ToString();
        }

        private static void AppendLogItemToCompactString(ILogItem logItem, StringBuilder sb, int level)
        {
            if (logItem is LogSection logSection)
            {
                AppendLogSectionToCompactString(logSection, sb, level);
            }
            else if (logItem is LogMessage logMessage)
            {
                AppendLogMessageToCompactString(logMessage, sb, level);
            }
            else
            {
                // Only LogSection and LogMessage can be rendered; any other ILogItem aborts the
                // whole rendering with this exception.
                throw new InvalidOperationException($"Unsupported log item type: {logItem.GetType().Name}");
            }
        }

        private static void AppendLogSectionToCompactString(LogSection logSection, StringBuilder sb, int level)
        {
            // The root is at level 0, so its title has no indent; its direct children get two
            // spaces and their children four.
            sb.AppendLine($"{new string(' ', level * 2)}{logSection.Title}");
            foreach (var item in logSection.LogItems)
            {
                AppendLogItemToCompactString(item, sb, level + 1);
            }
        }

        private static void AppendLogMessageToCompactString(LogMessage logMessage, StringBuilder sb, int level)
        {
            sb.AppendLine($"{new string(' ', level * 2)}{logMessage.Message}");
        }
    }

}
