namespace FenraNo.CustomControls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using NLog;
    using FenraNo.Manager;

    /// <summary>
    /// Implementiert ein Control für die Darstellung eines einfachen Pfeiles.
    /// </summary>
    public class SiCExpandArrow : Control
    {
        /// <summary>
        /// Dependency property für ArrowDirection
        /// </summary>
        public static readonly DependencyProperty ArrowDirectionProperty =
            DependencyProperty.Register("ArrowDirection", typeof(SiEConnectorDirection), typeof(SiCExpandArrow),
                                        new FrameworkPropertyMetadata(SiEConnectorDirection.None));
        /// <summary>
        /// Gibt an, in welche Richtung der Pfeil zeigen soll.
        /// </summary>
        [Description("Gibt an, in welche Richtung der Pfeil zeigen soll."), Category("Evvovik")]
        [Browsable(true)]
        public SiEConnectorDirection ArrowDirection
        {
            get { return (SiEConnectorDirection)GetValue(ArrowDirectionProperty); }
            set { SetValue(ArrowDirectionProperty, value); }
        }
        /// <summary>
        /// Konstruktor
        /// </summary>
        static SiCExpandArrow()
        {
            // Makes the control pick up its default style from the theme, which draws the arrow.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCExpandArrow), new FrameworkPropertyMetadata(typeof(SiCExpandArrow)));
        }
    }
}
