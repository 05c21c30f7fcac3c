/*
 * Wraps a StringBuilder with chainable append methods for building HTML text, each returning the
 * same instance. Line breaks are written as a <br/> tag, and RemoveLastBreackLine can strip one
 * trailing tag so that text joined with breaks does not end in an empty line.
 */
using System;
using System.Text;

namespace Zenrinia.Spa.Util
{
    public class HtmlStringBuilder
    {
        private readonly StringBuilder _sb = new();

        /// <summary>
        /// Tells the trailing-tag check how many characters to compare. It must match the literal
        /// written by AppendBreakLine.
        /// </summary>
        private static readonly int BrTagLength = HtmlTags.Br.Length;

        public HtmlStringBuilder Append(string s)
        {
            _sb.Append(s);

            return this;
        }

        public HtmlStringBuilder Append(char c)
        {
            _sb.Append(c);

            return this;
        }

        public HtmlStringBuilder AppendSpace()
        {
            _sb.Append(' ');

            return this;
        }

        public HtmlStringBuilder AppendFormat(IFormatProvider provider, string s, params object[] args)
        {
            Append(string.Format(provider, s, args));

            return this;
        }

        public HtmlStringBuilder AppendFormat(string s, params object[] args)
        {
            Append(string.Format(s, args));

            return this;
        }

        /// <summary>
        /// Adiciona uma string e após isto adiciona um break line
        /// </summary>
        public HtmlStringBuilder AppendBreakLine(string s)
        {
            _sb.Append(s);

            return AppendBreakLine();
        }

        /// <summary>
        /// Adiciona um break line
        /// </summary>
        public HtmlStringBuilder AppendBreakLine()
        {
            _sb.Append("<br/>");

            return this;
        }

        /// <summary>
        /// Caso a última instrução tenha sido um break line, a última instrução <br/> será removida
        /// </summary>
        public HtmlStringBuilder RemoveLastBreackLine()
        {
            if (_sb.Length >= BrTagLength)
            {
                // Compares characters from the end backwards, and any mismatch returns with no
                // change. For example "ax" is kept as it is, while "a<br/>" becomes "a". Only one
                // trailing tag is removed per call.
                for (int i = 0; i < BrTagLength; i++)
                    if (_sb[_sb.Length - 1 - i] != HtmlTags.Br[BrTagLength - 1 - i])
                        return this;

                _sb.Remove(_sb.Length - BrTagLength, BrTagLength);
            }

            return this;
        }

        public override string ToString()
        {
            return _sb.ToString();
        }
    }

    public class HtmlTags
    {
        public const string Br = "<br/>";
    }

}
