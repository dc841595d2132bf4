using System.Text.RegularExpressions;

namespace Alice.Util
{
    /// <summary>
    /// Input checks by regular expression.
    /// </summary>
    public static class RegexUtil
    {
        /// <summary>
        /// True when the text is not empty and has only ASCII letters and digits.
        /// </summary>
        public static bool IsAlphaNumeric(string input)
        {
            return !string.IsNullOrEmpty(input) && Regex.IsMatch(input, "^[a-zA-Z0-9]+$");
        }
    }
}
