using System.Text.RegularExpressions;

namespace FenraNo.CustomControls
{
    #region class SiCStringExtensions

    /// <summary>
    /// Erweiterungsmethoden für <see cref="string"/>.
    /// </summary>
    public static class SiCStringExtensions
    {
        /// <summary>
        /// A composite-format placeholder: an index, an optional alignment and an optional format,
        /// such as "{0}", "{1,-5}" or "{0:N2}".
        /// </summary>
        private static readonly Regex _placeholder = new Regex(@"\{\d+(\s*,\s*-?\d+)?(:[^{}]*)?\}");

        /// <summary>
        /// Gibt an, ob der Text null oder leer ist.
        /// </summary>
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Gibt an, ob der Text einen Platzhalter für <see cref="string.Format(string, object)"/>
        /// wie "{0}" enthält. Escaped braces ("{{0}}") are literal text, not a placeholder.
        /// </summary>
        public static bool ContainsPlaceholders(this string text)
        {
            return text != null && _placeholder.IsMatch(text.Replace("{{", string.Empty).Replace("}}", string.Empty));
        }
    }

    #endregion
}
