using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SiEffects;

namespace FenraNo.CustomControls
{
    #region class SiCButton

    /// <summary>
    /// Standardbutton der aufgrund seines <see cref="Style"/> auch als Radiobutton, Togglebutton, Menubutton, Checkbox oder ähnliches dargestellt werden
    /// kann.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Button"/>
    public class SiCButton : Button
    {

        #region Dependency Properties
        /// <summary>
        /// Identifiziert das <see cref="IsContentTextOutside"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsContentTextOutsideProperty = DependencyProperty.Register("IsContentTextOutside", typeof(bool), typeof(SiCButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifiziert das <see cref="IsOutsideContentHitTestVisible"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsOutsideContentHitTestVisibleProperty = DependencyProperty.Register("IsOutsideContentHitTestVisible", typeof(bool), typeof(SiCButton), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="IsContentQuadratic"/> Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsContentQuadraticProperty = DependencyProperty.Register("IsContentQuadratic", typeof(bool), typeof(SiCButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifiziert das <see cref="ShowContentGeometry"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ShowContentGeometryProperty = DependencyProperty.Register("ShowContentGeometry", typeof(bool), typeof(SiCButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifiziert das <see cref="ContentGeometry"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ContentGeometryProperty = DependencyProperty.Register("ContentGeometry", typeof(Geometry), typeof(SiCButton));

        /// <summary>
        /// Identifiziert das <see cref="ContentGeometryWidth"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ContentGeometryWidthProperty = DependencyProperty.Register("ContentGeometryWidth", typeof(double), typeof(SiCButton), new FrameworkPropertyMetadata(15d));

        /// <summary>
        /// Identifiziert das <see cref="ContentGeometryHeight"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ContentGeometryHeightProperty = DependencyProperty.Register("ContentGeometryHeight", typeof(double), typeof(SiCButton), new FrameworkPropertyMetadata(15d));

        /// <summary>
        /// Identifiziert das <see cref="ContentText"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ContentTextProperty = DependencyProperty.Register("ContentText", typeof(string), typeof(SiCButton));

        /// <summary>
        /// Identifiziert das <see cref="StylePattern"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty StylePatternProperty = DependencyProperty.Register("StylePattern", typeof(SiEStylePatternButton), typeof(SiCButton), new FrameworkPropertyMetadata(SiEStylePatternButton.Default));
        #endregion

        #region public properties
        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit der festgelegt werden kann, ob der ContentText innerhalb des Buttons oder außerhalb dargestellt wird. 
        /// Wenn dieser außerhalb dargestellt wird, kann man trotzdem noch auf den Text klicken und den Button damit betätigen.
        /// </summary>
        [System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true), System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit der festgelegt werden kann, ob der ContentText innerhalb des Buttons oder außerhalb dargestellt wird.  Wenn dieser außerhalb dargestellt wird, kann man trotzdem noch auf den Text klicken und den Button damit betätigen.")]
        public bool IsContentTextOutside
        {
            // The default is false, so the text sits inside the control unless a style or caller
            // opts in. Setting it only records the choice, because the template is what moves the
            // text.
            get { return (bool)GetValue(IsContentTextOutsideProperty); }
            set { SetValue(IsContentTextOutsideProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der ContentText, sollte dieser außerhalb dargestellt
        /// werden, auf HitTests reagiert oder nicht.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der ContentText, sollte dieser außerhalb dargestellt werden, auf HitTests reagiert oder nicht.")]
        [System.ComponentModel.Category("Evvovik")]
        [System.ComponentModel.Browsable(true)]
        public bool IsOutsideContentHitTestVisible
        {
            // The default is true, so outside text stays clickable unless this is switched off.
            // Whether it has any effect depends on how the control template binds it.
            get { return (bool)GetValue(IsOutsideContentHitTestVisibleProperty); }
            set { SetValue(IsOutsideContentHitTestVisibleProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der Content-Bereich quadratisch angezeigt werden soll oder nicht.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der Content-Bereich quadratisch angezeigt werden soll oder nicht.")]
        [System.ComponentModel.Category("Evvovik")]
        [System.ComponentModel.Browsable(true)]
        public bool IsContentQuadratic
        {
            // The default is false. Any squaring of the content area is done by the template,
            // because this class only stores the flag.
            get { return (bool)GetValue(IsContentQuadraticProperty); }
            set { SetValue(IsContentQuadraticProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der Content-Bereich quadratisch angezeigt werden soll oder nicht.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Wert, mit dem festgelegt werden kann, ob der Content-Bereich quadratisch angezeigt werden soll oder nicht."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public bool ShowContentGeometry
        {
            // The default is false, so ContentGeometry is ignored until this is set. The summary
            // text is copied from IsContentQuadratic and does not describe this flag.
            get { return (bool)GetValue(ShowContentGeometryProperty); }
            set { SetValue(ShowContentGeometryProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt die Geometry, die als Flat-Optik dargestellt werden soll. Diese Geometry wird nur angezeigt wenn die Property
        /// Content leer ist. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt die Geometry, die als Flat-Optik dargestellt werden soll. Diese Geometry wird nur angezeigt wenn die Property Content leer ist."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public Geometry ContentGeometry
        {
            // There is no default, so it stays null until assigned. A template that draws it has
            // to cope with a null geometry.
            get { return (Geometry)GetValue(ContentGeometryProperty); }
            set { SetValue(ContentGeometryProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt die entsprechende Breite für die ContentGeometry.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt die entsprechende Breite für die ContentGeometry."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public double ContentGeometryWidth
        {
            // The default is 15 device-independent units, the same as the height, so an unset icon
            // is drawn in a 15 by 15 box. No coercion or validation is registered, so negative or
            // NaN values reach the template unchanged.
            get { return (double)GetValue(ContentGeometryWidthProperty); }
            set { SetValue(ContentGeometryWidthProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt die entsprechende Höhe für die ContentGeometry.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt die entsprechende Höhe für die ContentGeometry."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public double ContentGeometryHeight
        {
            // The default is 15, matching ContentGeometryWidth. Change both together to keep the
            // icon square.
            get { return (double)GetValue(ContentGeometryHeightProperty); }
            set { SetValue(ContentGeometryHeightProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt einen Text, der neben der ContentGeometry dargestellt werden soll. 
        /// Diese Geometry wird nur angezeigt wenn die Property Content leer ist. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt einen Text, der neben der ContentGeometry dargestellt werden soll.  Diese Geometry wird nur angezeigt wenn die Property Content leer ist. "), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public string ContentText
        {
            // There is no default, so it is null until set. The template decides where it appears,
            // for example next to the geometry or outside the control.
            get { return (string)GetValue(ContentTextProperty); }
            set { SetValue(ContentTextProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt das visuelle Pattern welches dieser SiCButton annehmen soll. 
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt das visuelle Pattern welches dieser SiCButton annehmen soll."), System.ComponentModel.Browsable(true), System.ComponentModel.Category("Evvovik")]
        public SiEStylePatternButton StylePattern
        {
            // The default is SiEStylePatternButton.Default. The template is expected to switch its
            // look based on this value.
            get { return (SiEStylePatternButton)GetValue(StylePatternProperty); }
            set { SetValue(StylePatternProperty, value); }
        } 
        #endregion

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SiCButton"/>-Klasse.
        /// </summary>
        public SiCButton()
        {
        }

        /// <summary>
        /// Initialisiert die statischen Member der <see cref="SiCButton"/>-Klasse.
        /// </summary>
        static SiCButton()
        {
            // Without this override the control would use the inherited Button style and ignore
            // every property above. It points the default style lookup at the theme style keyed by
            // SiCButton.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCButton), new FrameworkPropertyMetadata(typeof(SiCButton)));
        }
    }
    #endregion
}
