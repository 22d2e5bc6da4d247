using System.Windows.Controls;

namespace FenraNo.CustomControls
{
    #region class SiCComboBoxItem

    /// <summary>
    /// Eintrag einer <see cref="SiCComboBox"/>. It keeps the ComboBoxItem style.
    /// </summary>
    public class SiCComboBoxItem : ComboBoxItem
    {
    }

    #endregion
}
