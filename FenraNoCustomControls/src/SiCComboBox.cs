using System.Windows;
using System.Windows.Controls;

namespace FenraNo.CustomControls
{
    #region class SiCComboBox

    /// <summary>
    /// ComboBox, deren editierbares Textfeld Auswahl und maximale Länge nach außen gibt. It keeps the
    /// ComboBox style.
    /// </summary>
    [TemplatePart(Name = TemplatePartEditableTextBox, Type = typeof(TextBox))]
    public class SiCComboBox : ComboBox
    {
        private const string TemplatePartEditableTextBox = "PART_EditableTextBox";

        private TextBox _editableTextBox;

        #region Dependency Properties
        /// <summary>
        /// Identifiziert das <see cref="MaxLength"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(int), typeof(SiCComboBox), new FrameworkPropertyMetadata(0, MaxLengthPropertyChanged));
        #endregion

        #region public properties
        /// <summary>
        /// Gibt zurück oder setzt die maximale Anzahl Zeichen im editierbaren Textfeld; 0 heißt ohne Grenze.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt die maximale Anzahl Zeichen im editierbaren Textfeld; 0 heißt ohne Grenze."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt den Beginn der Auswahl im editierbaren Textfeld; 0 ohne Textfeld.
        /// </summary>
        public int SelectionStart
        {
            get { return _editableTextBox != null ? _editableTextBox.SelectionStart : 0; }
            set
            {
                if (_editableTextBox != null)
                {
                    _editableTextBox.SelectionStart = value;
                }
            }
        }

        /// <summary>
        /// Gibt zurück oder setzt die Länge der Auswahl im editierbaren Textfeld; 0 ohne Textfeld.
        /// </summary>
        public int SelectionLength
        {
            get { return _editableTextBox != null ? _editableTextBox.SelectionLength : 0; }
            set
            {
                if (_editableTextBox != null)
                {
                    _editableTextBox.SelectionLength = value;
                }
            }
        }
        #endregion

        private static void MaxLengthPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var comboBox = sender as SiCComboBox;
            if (comboBox != null && comboBox._editableTextBox != null)
            {
                comboBox._editableTextBox.MaxLength = (int)args.NewValue;
            }
        }

        /// <summary>
        /// Sucht das editierbare Textfeld im Template und überträgt <see cref="MaxLength"/> darauf.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _editableTextBox = GetTemplateChild(TemplatePartEditableTextBox) as TextBox;
            if (_editableTextBox != null)
            {
                _editableTextBox.MaxLength = MaxLength;
            }
        }
    }

    #endregion
}
