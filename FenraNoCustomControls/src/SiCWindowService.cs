using System.Windows;

namespace FenraNo.CustomControls
{
    #region class SiCWindowService

    /// <summary>
    /// Hilfsmethoden für <see cref="Window"/>.
    /// </summary>
    public static class SiCWindowService
    {
        /// <summary>
        /// Gibt die Grenzen des Fensters in geräteunabhängigen Bildschirmeinheiten zurück. A maximized
        /// window's Left and Top still hold its restored position, so it reports the work area.
        /// </summary>
        public static Rect GetBounds(Window window)
        {
            if (window.WindowState == WindowState.Maximized)
            {
                return SystemParameters.WorkArea;
            }

            return new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight);
        }
    }

    #endregion
}
