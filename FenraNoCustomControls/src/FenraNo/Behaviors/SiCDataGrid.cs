using System.Windows;

namespace FenraNo.Behaviors
{
    #region class SiCDataGrid

    /// <summary>
    /// Angehängte Eigenschaften für DataGrids und ihre Spalten.
    /// </summary>
    public static class SiCDataGrid
    {
        /// <summary>
        /// Identifiziert das ColumnName-Dependency Property, den Namen, unter dem das Layout einer Spalte gespeichert wird.
        /// </summary>
        public static readonly DependencyProperty ColumnNameProperty = DependencyProperty.RegisterAttached("ColumnName", typeof(string), typeof(SiCDataGrid), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gibt den Namen der Spalte zurück.
        /// </summary>
        public static string GetColumnName(DependencyObject obj)
        {
            return (string)obj.GetValue(ColumnNameProperty);
        }

        /// <summary>
        /// Setzt den Namen der Spalte.
        /// </summary>
        public static void SetColumnName(DependencyObject obj, string value)
        {
            obj.SetValue(ColumnNameProperty, value);
        }
    }

    #endregion
}
