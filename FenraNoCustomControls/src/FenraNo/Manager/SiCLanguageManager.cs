using System.Windows;

namespace FenraNo.Manager
{
    #region class SiCLanguageManager

    /// <summary>
    /// Übersetzt Texte über die String-Ressourcen der laufenden Anwendung.
    /// </summary>
    public static class SiCLanguageManager
    {
        /// <summary>
        /// Gibt die String-Ressource <paramref name="key"/> der laufenden Anwendung zurück, sonst <paramref name="defaultValue"/>.
        /// </summary>
        /// <param name="key">Schlüssel der Ressource.</param>
        /// <param name="defaultValue">Text, wenn keine Anwendung läuft oder sie keinen String unter dem Schlüssel hat.</param>
        public static string TranslateString(string key, string defaultValue)
        {
            string text = Application.Current != null ? Application.Current.TryFindResource(key) as string : null;
            return text ?? defaultValue;
        }
    }

    #endregion
}
