using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FenraNo.CustomControls
{
    #region class SiCDataGridButtonColumn

    /// <summary>
    /// DataGrid-Spalte, deren Zellen <see cref="SiCButton"/>s sind, die den Wert des Bindings der Spalte zeigen.
    /// </summary>
    public class SiCDataGridButtonColumn : DataGridBoundColumn
    {
        /// <summary>
        /// Erzeugt den Button einer Zelle.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var button = new SiCButton();
            if (Binding != null)
            {
                BindingOperations.SetBinding(button, ContentControl.ContentProperty, Binding);
            }

            return button;
        }

        /// <summary>
        /// A button has no editing state, so the editing cell shows the same button.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }

    #endregion
}
