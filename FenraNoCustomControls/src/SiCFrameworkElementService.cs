using System.Windows;

namespace FenraNo.CustomControls
{
    #region class SiCFrameworkElementService

    /// <summary>
    /// Angehängte Eigenschaften für <see cref="FrameworkElement"/>s.
    /// </summary>
    public static class SiCFrameworkElementService
    {
        /// <summary>
        /// Identifiziert das PreventVisualEnabledStacking-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty PreventVisualEnabledStackingProperty = DependencyProperty.RegisterAttached("PreventVisualEnabledStacking", typeof(bool), typeof(SiCFrameworkElementService), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gibt zurück, ob ein deaktiviertes Element nicht zusätzlich zu seinem deaktivierten Parent abgeschwächt wird.
        /// </summary>
        public static bool GetPreventVisualEnabledStacking(DependencyObject obj)
        {
            return (bool)obj.GetValue(PreventVisualEnabledStackingProperty);
        }

        /// <summary>
        /// Setzt, ob ein deaktiviertes Element nicht zusätzlich zu seinem deaktivierten Parent abgeschwächt wird.
        /// </summary>
        public static void SetPreventVisualEnabledStacking(DependencyObject obj, bool value)
        {
            obj.SetValue(PreventVisualEnabledStackingProperty, value);
        }
    }

    #endregion
}
