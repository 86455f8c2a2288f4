using System;
using System.Text.RegularExpressions;

namespace DorlaTor.Util
{
    public class StringUtils
    {

        /// <summary>
        /// Returns the text after the first occurrence of from. Returns "" when from is absent or
        /// ends the text. Example: CutFrom("id=", "x id=42") gives "42".
        /// </summary>
        public static string CutFrom(string from, string text)
        {
            int startIndex = text.IndexOf(from);
            int endIndex = startIndex + from.Length;

            if (startIndex >= 0 && endIndex < text.Length)
            {
                return text.Substring(endIndex, (text.Length - endIndex));   // all text from 
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Keeps from in the result. Returns "" only when from is absent.
        /// </summary>
        public static string CutFromInclude(string from, string text)
        {
            int startIndex = text.IndexOf(from);
            int endIndex = startIndex;

            if (startIndex >= 0 && endIndex < text.Length)
            {
                return text.Substring(endIndex, (text.Length - endIndex));   // all text from 
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        ///   Based from word xxx to word yyy
        /// </summary>
        /// <param name="from">not included in result</param>
        /// <param name="to">not included in result</param>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string GetStringFromTo(string from, string to, string html)
        {

            // from and to are used as regex syntax, so '.', '(' or '?' in them act as pattern
            // characters. '.' skips newlines, so a span across lines is not found. With no match,
            // group 1 is empty and "" is returned.
            string pattern = from + "(.*?)" + to;

            Regex reg = new Regex(pattern);
            Match match = reg.Match(html);

            return match.Groups[1] + "";
        }


        /// <summary>
        ///  From the start of string to the first occurrence of to (substring) - excluding to
        /// </summary>
        /// <param name="to"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string CutTo(string to, string text)
        {
            // Returns "" both when to is absent and when text starts with to.
            int startIndex = text.IndexOf(to);

            if (startIndex >= 0)
            {
                return text.Substring(0, startIndex);
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        ///  From the start of string to the first occurrence of to (substring) - including to
        /// </summary>
        /// <param name="to"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string CutToInclude(string to, string text)
        {
            int startIndex = text.IndexOf(to);
            int endIndex = startIndex + to.Length;

            if (startIndex >= 0)
            {
                return text.Substring(0, endIndex);
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        ///  From the start of string to the last occurrence of to (substring) - including to
        /// </summary>
        /// <param name="to"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string CutToIncludeEnd(string to, string text)
        {
            // Uses the last occurrence, so everything up to the final to is kept.
            int startIndex = text.LastIndexOf(to);
            int endIndex = startIndex + to.Length;

            if (startIndex >= 0)
            {
                return text.Substring(0, endIndex);
            }
            else
            {
                return "";
            }

        }

        public static string StripHtml(string value)
        {

            // Tags and &nbsp; are removed before trimming. Then any run of two or more whitespace
            // characters becomes one space, while a single newline or tab stays. Example:
            // "<p>a</p>\n\n b" gives "a b".
            var removeHtml = Regex.Replace(value, "<[^>]+>|&nbsp;", "").Trim();
            var runOfSpaces = Regex.Replace(removeHtml, @"\s{2,}", " ");

            return runOfSpaces;
        }


    }
}
