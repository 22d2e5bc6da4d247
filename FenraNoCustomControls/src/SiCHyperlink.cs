using System.Windows.Documents;

namespace FenraNo.CustomControls
{
    #region class SiCHyperlink

    /// <summary>
    /// Hyperlink mit einem Ziel, das die Empfänger des Klicks auswerten.
    /// </summary>
    public class SiCHyperlink : Hyperlink
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SiCHyperlink"/>-Klasse mit dem angegebenen Inhalt.
        /// </summary>
        public SiCHyperlink(Inline childInline)
            : base(childInline)
        {
        }

        /// <summary>
        /// Gibt zurück oder setzt das Ziel des Links.
        /// </summary>
        public string Target { get; set; }
    }

    #endregion
}
