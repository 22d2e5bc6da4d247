using System.Windows;
using System.Windows.Media;

namespace SiEffects
{
    #region class SiCEffectsHelper

    /// <summary>
    /// Hilfsmethoden für Darstellungseffekte.
    /// </summary>
    public static class SiCEffectsHelper
    {
        /// <summary>
        /// Gibt die DPI-Skalierung des Systems zurück (X und Y), mit der Gerätepixel in geräteunabhängige Einheiten
        /// umgerechnet werden; (1, 1), solange noch keine PresentationSource besteht.
        /// </summary>
        public static Vector SystemDpiFactors
        {
            get
            {
                foreach (PresentationSource source in PresentationSource.CurrentSources)
                {
                    if (source.CompositionTarget != null)
                    {
                        Matrix toDevice = source.CompositionTarget.TransformToDevice;
                        return new Vector(toDevice.M11, toDevice.M22);
                    }
                }

                return new Vector(1, 1);
            }
        }
    }

    #endregion
}
