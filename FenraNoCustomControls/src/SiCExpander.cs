namespace FenraNo.CustomControls
{

    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Hilfsklasse für Expander
    /// </summary>
    public class SiCExpander : Expander
    {
        /// <summary>
        /// Dependency property für StylePattern
        /// </summary>
        public static readonly DependencyProperty StylePatternProperty =
            DependencyProperty.Register("StylePattern", typeof(SiEStylePatternExpander), typeof(SiCExpander),
                                                 new FrameworkPropertyMetadata(SiEStylePatternExpander.Default));

        /// <summary>
        /// Gibt oder setzt das visuelle Pattern was für die Labels dieses Expanders angewandt werden soll.
        /// </summary>
        [Browsable(true), Category("Evvovik")]
        [Description("Gibt zurück oder setzt das visuelle Pattern welches dieser Expander annehmen soll.")]
        public SiEStylePatternExpander StylePattern
        {
            get { return (SiEStylePatternExpander)GetValue(StylePatternProperty); }
            set { SetValue(StylePatternProperty, value); }
        }

        /// <summary>
        /// Dependency property für ExpandButtonHorizontalAlignment
        /// </summary>
        public static readonly DependencyProperty ExpandButtonHorizontalAlignmentProperty =
            DependencyProperty.Register("ExpandButtonHorizontalAlignment", typeof(HorizontalAlignment), typeof(SiCExpander),
                                                 new FrameworkPropertyMetadata(HorizontalAlignment.Left));


        /// <summary>
        /// Gibt oder setzt die horizontale Ausrichtung für den ExpandButton.
        /// </summary>
        [Category("Evvovik"), Description("Gibt zurück oder setzt die horizontale Ausrichtung speziell für den ExpandButton. "), Browsable(true)]
        public HorizontalAlignment ExpandButtonHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(ExpandButtonHorizontalAlignmentProperty); }
            set { SetValue(ExpandButtonHorizontalAlignmentProperty, value); }
        }

        /// <summary>
        /// Dependency property für ExpandButtonMargin
        /// </summary>
        public static readonly DependencyProperty ExpandButtonMarginProperty =
            DependencyProperty.Register("ExpandButtonMargin", typeof(Thickness), typeof(SiCExpander),
                                                 new FrameworkPropertyMetadata(new Thickness(0.0)));

        /// <summary>
        /// Gibt oder setzt die Margin für den ExpandButton.
        /// </summary>
        [Category("Evvovik"), Description("Gibt zurück oder setzt eine Margin speziell für den ExpandButton."), Browsable(true)]
        public Thickness ExpandButtonMargin
        {
            get { return (Thickness)GetValue(ExpandButtonMarginProperty); }
            set { SetValue(ExpandButtonMarginProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiCExpander"/> class. 
        /// </summary>
        public SiCExpander()
            : base()
        { }

        /// <summary>
        /// Initializes the <see cref="SiCExpander"/> class.
        /// </summary>
        static SiCExpander()
        {
            // Without this override the control would use the standard Expander template, which
            // ignores StylePattern and the expand button settings added here.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCExpander), new FrameworkPropertyMetadata(typeof(SiCExpander)));
        }
    }
}
