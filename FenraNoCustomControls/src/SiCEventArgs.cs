using System;

namespace FenraNo.CustomControls
{
    #region class SiCEventArgs

    /// <summary>
    /// Ereignisdaten mit einem Wert, den die Handler lesen und durch ihre Antwort ersetzen können.
    /// </summary>
    /// <typeparam name="T">Typ des Wertes.</typeparam>
    public class SiCEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SiCEventArgs{T}"/>-Klasse.
        /// </summary>
        /// <param name="data">Der Wert, den das Ereignis mitgibt.</param>
        public SiCEventArgs(T data)
        {
            Data = data;
        }

        /// <summary>
        /// Gibt zurück oder setzt den Wert des Ereignisses. Handler schreiben ihre Antwort hier hinein.
        /// </summary>
        public T Data { get; set; }
    }

    #endregion
}
