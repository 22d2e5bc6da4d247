using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace FenraNo.CustomControls
{
    #region class SiCCheckBox
    /// <summary>
    ///  Stellt eine <see cref="System.Windows.Controls.CheckBox"/> dar, die erweiterbar ist und zusätzliche Gestaltungsmöglichkeiten hat. 
    /// </summary>
    public class SiCCheckBox : CheckBox
    {
        #region Dependency Properties
        /// <summary>
        /// Identifiziert das <see cref="IsContentTextOutside"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsContentTextOutsideProperty = DependencyProperty.Register("IsContentTextOutside", typeof(bool), typeof(SiCCheckBox), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifiziert das <see cref="IsOutsideContentHitTestVisible"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsOutsideContentHitTestVisibleProperty = DependencyProperty.Register("IsOutsideContentHitTestVisible", typeof(bool), typeof(SiCCheckBox), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="IsContentQuadratic"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsContentQuadraticProperty = DependencyProperty.Register("IsContentQuadratic", typeof(bool), typeof(SiCCheckBox), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifiziert das <see cref="StylePattern"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty StylePatternProperty = DependencyProperty.Register("StylePattern", typeof(SiEStylePatternCheckBox), typeof(SiCCheckBox), new FrameworkPropertyMetadata(SiEStylePatternCheckBox.Default));

        /// <summary>
        /// Identifiziert das <see cref="ContentText"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ContentTextProperty = DependencyProperty.Register("ContentText", typeof(string), typeof(SiCCheckBox));

        /// <summary>
        /// Identifiziert das <see cref="ContentTextContentStringFormat"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ContentTextContentStringFormatProperty = DependencyProperty.Register("ContentTextContentStringFormat", typeof(string), typeof(SiCCheckBox), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Identifiziert das <see cref="CheckedContentText"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty CheckedContentTextProperty = DependencyProperty.Register("CheckedContentText", typeof(string), typeof(SiCCheckBox));

        /// <summary>
        /// Identifiziert das <see cref="AutoToggle"/>-Dependency Property. 
        /// </summary>
        public static readonly DependencyProperty AutoToggleProperty = DependencyProperty.Register("AutoToggle", typeof(bool), typeof(SiCCheckBox), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="CheckedContent"/>-Dependency Property. 
        /// </summary>
        public static readonly DependencyProperty CheckedContentProperty = DependencyProperty.Register("CheckedContent", typeof(object), typeof(SiCCheckBox));

        /// <summary>
        /// Identifiziert das <see cref="CheckedContentAsContent"/>-Dependency Property. 
        /// </summary>
        public static readonly DependencyProperty CheckedContentAsContentProperty = DependencyProperty.Register("CheckedContentAsContent", typeof(bool), typeof(SiCCheckBox), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="CheckedBrush"/>-Dependency Property. 
        /// </summary>
        public static readonly DependencyProperty CheckedBrushProperty = DependencyProperty.Register("CheckedBrush", typeof(SolidColorBrush), typeof(SiCCheckBox), new FrameworkPropertyMetadata(Application.Current?.TryFindResource("IDGB_Selection") as SolidColorBrush));

        /// <summary>
        /// Identifiziert das <see cref="CheckedForeground"/>-Dependency Property. 
        /// </summary>
        public static readonly DependencyProperty CheckedForegroundProperty = DependencyProperty.Register("CheckedForeground", typeof(SolidColorBrush), typeof(SiCCheckBox), new FrameworkPropertyMetadata(Application.Current?.TryFindResource("IDGB_Selection") as SolidColorBrush));

        /// <summary>
        /// Identifiziert das <see cref="IsChanged"/>-Dependency Property. 
        /// </summary>
        public static readonly DependencyProperty IsChangedProperty = DependencyProperty.Register("IsChanged", typeof(bool), typeof(SiCCheckBox), new FrameworkPropertyMetadata(false));
        #endregion

        #region Properties

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit der festgelegt werden kann, ob der ContentText innerhalb des Buttons oder außerhalb dargestellt wird. 
        /// Wenn dieser außerhalb dargestellt wird, kann man trotzdem noch auf den Text klicken und den Button damit betätigen.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit der festgelegt werden kann, ob der ContentText innerhalb des Buttons oder außerhalb dargestellt wird.  Wenn dieser außerhalb dargestellt wird, kann man trotzdem noch auf den Text klicken und den Button damit betätigen."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public bool IsContentTextOutside
        {
            // The default is false. As with SiCButton, only the template acts on this flag.
            get { return (bool)GetValue(IsContentTextOutsideProperty); }
            set { SetValue(IsContentTextOutsideProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der ContentText, sollte dieser außerhalb dargestellt
        /// werden, auf HitTests reagiert oder nicht.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der ContentText, sollte dieser außerhalb dargestellt werden, auf HitTests reagiert oder nicht."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public bool IsOutsideContentHitTestVisible
        {
            // The default is true, so text placed outside the box still receives clicks unless
            // this is turned off.
            get { return (bool)GetValue(IsOutsideContentHitTestVisibleProperty); }
            set { SetValue(IsOutsideContentHitTestVisibleProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der Content-Bereich quadratisch angezeigt werden soll oder nicht.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der Content-Bereich quadratisch angezeigt werden soll oder nicht."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public bool IsContentQuadratic
        {
            // The default is false. The template is responsible for any square layout.
            get { return (bool)GetValue(IsContentQuadraticProperty); }
            set { SetValue(IsContentQuadraticProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt das visuelle Pattern welches diese CheckBox annehmen soll. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt das visuelle Pattern welches diese CheckBox annehmen soll."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public SiEStylePatternCheckBox StylePattern
        {
            // The default is SiEStylePatternCheckBox.Default. The template is expected to choose
            // its visuals based on this value.
            get { return (SiEStylePatternCheckBox)GetValue(StylePatternProperty); }
            set { SetValue(StylePatternProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Text, der neben der ContentGeometry dargestellt werden soll. 
        /// Diese Geometry wird nur angezeigt wenn die Property Content leer ist. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Text, der neben der ContentGeometry dargestellt werden soll.  Diese Geometry wird nur angezeigt wenn die Property Content leer ist. "), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public string ContentText
        {
            // There is no default, so it is null until set. How it is laid out relative to the box
            // depends on IsContentTextOutside in the template.
            get { return (string)GetValue(ContentTextProperty); }
            set { SetValue(ContentTextProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt eine Formatierung für den ContentText. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt eine Formatierung für den ContentText."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public string ContentTextContentStringFormat
        {
            // The default is string.Empty, not null. Bindings that apply it as a StringFormat
            // therefore receive an empty format by default.
            get { return (string)GetValue(ContentTextContentStringFormatProperty); }
            set { SetValue(ContentTextContentStringFormatProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Text, der neben der CheckedContentGeometry dargestellt werden soll. 
        /// Diese Geometry wird nur angezeigt wenn die Property CheckedContent leer ist. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Text, der neben der CheckedContentGeometry dargestellt werden soll.  Diese Geometry wird nur angezeigt wenn die Property CheckedContent leer ist. "), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public string CheckedContentText
        {
            // There is no default. The template decides whether this text replaces ContentText
            // while the box is checked.
            get { return (string)GetValue(CheckedContentTextProperty); }
            set { SetValue(CheckedContentTextProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, der die Toggle-Funktionalität sperrt (False) oder nicht (True)>.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, der die Toggle-Funktionalität sperrt (False) oder nicht (True)>."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public bool AutoToggle
        {
            // The default is true. OnToggle checks this flag, so false stops a click from changing
            // IsChecked, while Click and Command still fire.
            get { return (bool)GetValue(AutoToggleProperty); }
            set { SetValue(AutoToggleProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt den visuellen Inhalt der angezeigt werden soll, wenn der SiCToggleButton gecheckt ist. 
        /// Wenn der SiCToggleButton nicht gecheckt (unchecked) ist, dann wird der Inhalt aus der Property Content angezeigt. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt den visuellen Inhalt der angezeigt werden soll, wenn der SiCToggleButton gecheckt ist. Wenn der SiCToggleButton nicht gecheckt (unchecked) ist, dann wird der Inhalt aus der Property Content angezeigt."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public object CheckedContent
        {
            // This is untyped object content with no default. The summary names SiCToggleButton,
            // but the property belongs to this check box.
            get { return GetValue(CheckedContentProperty); }
            set { SetValue(CheckedContentProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der CheckedContent mit dem Content gleich gesetzt wird.
        /// Default ist true.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der CheckedContent mit dem Content gleich gesetzt wird. Default ist true."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public bool CheckedContentAsContent
        {
            // The default is true. This class never reads it, so any equating of CheckedContent
            // with Content happens in the template.
            get { return (bool)GetValue(CheckedContentAsContentProperty); }
            set { SetValue(CheckedContentAsContentProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, wie der CheckedBrush gesetzt wird.
        /// Default ist IDGB_Selection.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, wie der CheckedBrush gesetzt wird. Default ist IDGB_Selection."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public SolidColorBrush CheckedBrush
        {
            // The default brush is looked up once, when the class is first used, and is not
            // updated later. If the resource is missing or is not a SolidColorBrush, the default
            // is null, as it is when no application is running at that moment.
            get { return (SolidColorBrush)GetValue(CheckedBrushProperty); }
            set { SetValue(CheckedBrushProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, wie der CheckedForeground gesetzt wird.
        /// Default ist IDGB_Selection.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, wie der CheckedForeground gesetzt wird. Default ist IDGB_Selection."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public SolidColorBrush CheckedForeground
        {
            // This is looked up with the same "IDGB_Selection" key as CheckedBrush and is captured
            // once in the same way, so by default the foreground and background share one brush.
            get { return (SolidColorBrush)GetValue(CheckedForegroundProperty); }
            set { SetValue(CheckedForegroundProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, der festlegt ob die CheckBox vom Benutzer geändert wurde. Der Default ist false.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, der festlegt ob die CheckBox vom Benutzer geändert wurde. Der Default ist false."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public bool IsChanged
        {
            // The default is false. Nothing in this class sets it, so marking the box as changed
            // is left to callers or the template.
            get { return (bool)GetValue(IsChangedProperty); }
            set { SetValue(IsChangedProperty, value); }
        }
        #endregion
        /// <summary>
        ///  Initialisiert die statischen Member der SiCCheckBox-Klasse.
        /// </summary>
        static SiCCheckBox()
        {
            // Without this, the inherited CheckBox style would be used and none of the extra
            // properties would be shown.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCCheckBox), new FrameworkPropertyMetadata(typeof(SiCCheckBox)));
        }
        /// <summary>
        /// Wird aufgerufen, wenn <see cref="M:System.Windows.Controls.Primitives.ButtonBase.OnClick" /> aufgerufen wird.
        /// Ändert den <see cref="P:System.Windows.Controls.Primitives.ToggleButton.IsChecked" />-Zustand dieses Objekts.
        /// </summary>
        protected override void OnToggle()
        {
            // The base toggle is skipped entirely when AutoToggle is false. IsChecked is still
            // settable from code or a binding.
            if (AutoToggle) base.OnToggle();
        }
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SiCCheckBox"/>-Klasse.
        /// </summary>
        public SiCCheckBox()
        {
        }
    }
    #endregion
}
