using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.ComponentModel;

namespace FenraNo.CustomControls
{
    /// <summary>
    /// Custom TextBlock welches im disabled zustand abgeschwächt dargestellt wird.
    /// Ferner kann der anzuzeigende Text formatiert werden ohne separates Converter etc. zu benötigen.
    /// </summary>
    public class SiCTextBlock : TextBlock
    {
        #region Constructor

        /// <summary>
        /// Both hooks are attached per instance, so every SiCTextBlock shows tooltips while
        /// disabled and re-runs the opacity coercion once loaded.
        /// </summary>
        public SiCTextBlock() : base()
        {
            // The tooltip stays reachable while the block is disabled, so dimmed text can still
            // explain itself on hover.
            ToolTipService.SetShowOnDisabled(this, true);
            //Bug Fix für WPF das sich Opacity nicht korrekt verhält wenn man diese an eine Density bindet. 
            //Opacity wird zwar auch bei der Desingtime schon aufgerufen, 
            //ist aber noch nicht geladen da das Binding erst zur Run Time bereited ist. 
            Loaded += SiCTextBlock_Loaded;
        }

        #endregion Constructor

        #region Static Constructor

        /// <summary>
        /// Statischer Contructor der alle Werte
        /// der DependencyProperties setzt.
        /// </summary>
        static SiCTextBlock()
        {
            // The default of 1 means a disabled block stays fully opaque until DisabledOpacity is
            // set to something lower.
            DisabledOpacityProperty =
                DependencyProperty.Register(nameof(DisabledOpacity), typeof(double), typeof(SiCTextBlock),
                new FrameworkPropertyMetadata(1d,
                    DisabledOpacityPropertyChanged));
            
            StringFormatProperty =
                DependencyProperty.Register(nameof(StringFormat), typeof(string), typeof(SiCTextBlock),
                new FrameworkPropertyMetadata((string)null,
                    StringFormatPropertyChanged));

            // StringFormat and StringFormatArg share RefreshFormattedText, so either one changing
            // rebuilds Text from both current values.
            StringFormatArgProperty = DependencyProperty.Register(nameof(StringFormatArg), typeof(string), typeof(SiCTextBlock),
                new FrameworkPropertyMetadata((string)null,
                    StringFormatArgPropertyChanged));

            // EvaluatedText writes into Inlines rather than Text, so it replaces whatever content
            // the block had before.
            EvaluatedTextProperty =
                DependencyProperty.Register(nameof(EvaluatedText), typeof(string), typeof(SiCTextBlock),
                new FrameworkPropertyMetadata(string.Empty, OnEvaluatedTextChanged));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCTextBlock), new FrameworkPropertyMetadata(typeof(SiCTextBlock)));
            // The coerce callback on Opacity is what lets DisabledOpacity override local and style
            // values. The base value itself is never changed, so it can be handed back on
            // re-enable.
            OpacityProperty.OverrideMetadata(typeof(SiCTextBlock), new FrameworkPropertyMetadata((PropertyChangedCallback)null, OpacityPropertyCoerceValue));
            // This adds a changed callback to the inherited IsEnabled, so every enable toggle,
            // including one inherited from a parent, re-runs the opacity coercion.
            IsEnabledProperty.OverrideMetadata(typeof(SiCTextBlock), new FrameworkPropertyMetadata(IsEnabledPropertyChanged));
        }

        #endregion Static Constructor

        #region DisabledOpacity Property

        //Speichert den Opacity-Wert vom letzten Coerce.
        private double? _oldOpacity = null;

        public static readonly DependencyProperty DisabledOpacityProperty;

        /// <summary>
        /// Betrachtet den IsEnabled Wert und wenn dieser false wird die Property DisabledOpacity auf den Opacity-Wert gesetzt.
        /// Diese wird auch immer angewendet und ignoriert den Opacity-Wert für sich selbst, somit wird auch in einem
        /// Style welches Opacity setzt dieser Wert nicht beachtet.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurück oder setzt die Opacity, die gesetzt werden soll, wenn der SiCTextBlock IsEnabled=false gesetzt hat.")]
        public double DisabledOpacity
        {
            get => (double)GetValue(DisabledOpacityProperty);
            set => SetValue(DisabledOpacityProperty, value);
        }

        /// <summary>
        /// Anstoß des Coerce Callbacks wenn sich DisabledOpacity ändert.
        /// </summary>
        private static void DisabledOpacityPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCTextBlock element = sender as SiCTextBlock;
            // Changing DisabledOpacity while the block is already disabled takes effect
            // immediately through a fresh coercion.
            if (element != null)
            {
                //wenn der Wert der Property sich ändert coerce value aufrufen
                element.CoerceValue(OpacityProperty);
            }
        }

        /// <summary>
        /// Coerce Callback der IsEnabled prüft und die Opacity setzt.
        /// Der Callback wird auch aufgerufen, wenn sich IsEnabled ändert. 
        /// </summary>
        private static object OpacityPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            SiCTextBlock element = d as SiCTextBlock;
            // baseValue is the opacity the property would have without coercion. It is returned
            // unchanged when the element is enabled and nothing was stored.
            double retVal = (double)baseValue;

            if (element != null)
            {
                if (!element.IsEnabled)
                {
                    //Bei Über-/Unterordnungen prüfen ob das Parent darüber ebenfalls disabled ist.
                    //Nur dann soll hier gecoerced werden, nicht wenn globale Styling-Einstellungen
                    //zu mehr disabled Places führt. Das Parent ist dann immer noch enabled.
                    var parent = VisualTreeHelper.GetParent(element) as UIElement;
                    // PreventVisualEnabledStacking is an attached property read from
                    // SiCFrameworkElementService, so it can be set on the block itself or via a
                    // style.
                    bool preventVisualEnabledStacking = (bool)element.GetValue(SiCFrameworkElementService.PreventVisualEnabledStackingProperty);
                    // Coercion happens when the parent is enabled or the flag is off. With the
                    // flag on and a disabled parent, the parent's own dimming is left to show.
                    // Visual opacity multiplies, so 0.5 on both would give 0.25.
                    bool shouldCoerce = false;

                    //Coerce wenn das Parent Element enabled ist
                    //oder die PreventVisualEnabledStacking Eigenschaft nicht gesetzt ist.
                    if ((parent != null && parent.IsEnabled) || !preventVisualEnabledStacking)
                    {
                        shouldCoerce = true;
                    }

                    //Wird das SiCTextBlock in einem ContentPresenter mit gesetzter PreventVisualEnabledStacking Eigenschaft angezeigt, 
                    //dann wird nicht gecoerced.
                    if((parent != null && parent is ContentPresenter) && ((bool)parent.GetValue(SiCFrameworkElementService.PreventVisualEnabledStackingProperty)))
                    {
                        // A ContentPresenter parent carrying the flag always wins and suppresses
                        // dimming, even if that presenter is enabled.
                        shouldCoerce = false;
                    }

                    if (shouldCoerce)
                    {
                        // The undimmed base value is kept so re-enabling can restore it. It is
                        // overwritten on every disabled coercion, so it tracks later base changes.
                        element._oldOpacity = (double)baseValue;
                        retVal = element.DisabledOpacity;
                    }
                }
                else if (element._oldOpacity.HasValue)
                {
                    // The stored value is restored once and then cleared, so later enabled
                    // coercions pass the base value straight through.
                    retVal = element._oldOpacity.Value;
                    element._oldOpacity = null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Starten des Coerce-Callbacks wenn IsEnbaled sich ändert.
        /// </summary>
        private static void IsEnabledPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var element = sender as SiCTextBlock;
            if (element != null)
            {
                // Re-coercing Opacity here is what actually applies or removes the dimming when
                // IsEnabled flips.
                element.CoerceValue(UIElement.OpacityProperty);
            }
        }

        #endregion DisabledOpacity Property

        #region StringFormat Property

        /// <summary>
        /// DependencyProperty, die einen Formatierungsstring definiert. Dieser wird auf den Inhalt der Text-Property angewendet,
        /// ähnlich dem Aufruf von String.Format(). Der Platzhalter im Formatierungsstring ist "{0}", sollte dieser nicht vorhanden sein werden nur
        /// die StringFormatArg-Property angezeigt.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Ein String mit einem Platzhalter (\"{0}\") an dessen Stelle der Inhalt der Property <c>Text</c> eingefügt wird.")]
        public string StringFormat
        {
            get => (string)GetValue(StringFormatProperty);
            set => SetValue(StringFormatProperty, value);
        }

        /// <summary>
        /// Wird nach jeder Änderung von StringFormat aufgerufen.
        /// </summary>
        /// <param name="sender">Objekt das den Event getriggert hat.</param>
        /// <param name="args">Eigenschaften des Events.</param>
        private static void StringFormatPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCTextBlock element = sender as SiCTextBlock;
            // A null new value skips the refresh, so clearing StringFormat leaves the current Text
            // as it was.
            if (element != null && args.NewValue != null)
            {
                RefreshFormattedText(element);
            }
        }

        /// <summary>
        /// Statisch DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty StringFormatProperty;
        #endregion StringFormat Property

        #region StringFormatArg Property

        [Category("Evvovik")]
        [Browsable(true)]
        [Description("String zum Einfügen anstelle des Platzhalters in <c>StringFormat</c>.")]
        public string StringFormatArg
        {
            get => (string)GetValue(StringFormatArgProperty);
            set => SetValue(StringFormatArgProperty, value);
        }

        /// <summary>
        /// Wird nach jeder Änderung von StringFormatArg aufgerufen.
        /// </summary>
        /// <param name="sender">Objekt das den Event getriggert hat.</param>
        /// <param name="args">Eigenschaften des Events.</param>
        private static void StringFormatArgPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCTextBlock element = sender as SiCTextBlock;
            // A null argument skips the refresh, so Text keeps the last formatted value instead of
            // being emptied.
            if (element != null && args.NewValue != null)
            {
                RefreshFormattedText(element);
            }
        }

        /// <summary>
        /// Statisch DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty StringFormatArgProperty;
        #endregion StringFormatArg Property

        #region EvaluatedText Property
        /// <summary>
        /// Der Wert von EvaluatedText wird bei jeder änderung kontrolliert. Sollte der Wert bestimmte
        /// Muster erfüllen, werden diese im Inline der aktuellen TextBlock eingetragen.
        /// Als Muster ist aktuell nur Hyperlinks unterstützt. 
        /// So kann man für Hyperlinks in Texten folgende Werte nutzen:
        ///  
        /// <link ref=MyID>Link zum ID MyID</link>
        /// 
        /// Resultat:    Link zum ID MyID 
        /// 
        /// * Der String ref wird in der Target Property der Hyperlink 
        ///   geschrieben.
        /// * Der Content im link Tag wird als Inhalt des Hyperlinks
        ///   verwendet.
        ///
        /// </summary>
        [Description("EvaluatedText wird vor der Verwendung auf enthaltene Textmuster kontrolliert. Mögliche Muster sind:\n <link ref=[Ziel]>[Text]</link> \nDie Muster weden ersetzt und das Ergebnis wird der lokalen Inline-Collection hinzugefügt.")]
        [Category("Evvovik")]
        [Browsable(true)]
        public string EvaluatedText
        {
            get => (string)GetValue(EvaluatedTextProperty);
            set => SetValue(EvaluatedTextProperty, value);
        }

        /// <summary>
        /// Wird aufgerufen, wenn EvaluatedText gesetzt wird oder sich die Property ändert.
        /// Evaluiert im Zielstring nach einem bestimmten Pattern.
        /// Allenfalls gefundenen Werte werden dem Inline-Collection dieses Textblocks hinzugefügt.
        /// </summary>
        /// <param name="d">das Objekt das den Event geworfen hat</param>
        /// <param name="e">Parameter</param>
        private static void OnEvaluatedTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SiCTextBlock element = d as SiCTextBlock;
            // The ref value is accepted with or without quotes, and matching ignores case. For
            // example, "Siehe <link ref=A1>hier</link>." gives the run "Siehe ", a hyperlink
            // "hier" with Target A1, and the run ".". The ref value stops at a quote or the tag's
            // end and the content at the first closing tag, so each link tag is matched alone.
            string pattern = @"<link ref=""?(?<ref>[^"">]+)""?>(?<content>.+?)</link>";
            int index = 0;

            if (element != null && element.EvaluatedText != null)
            {
                // Inlines are cleared first, so setting EvaluatedText again replaces the content
                // instead of appending to it.
                element.Inlines.Clear();
                MatchCollection matches = Regex.Matches(element.EvaluatedText, pattern, RegexOptions.IgnoreCase);
                foreach (Match m in matches)
                {
                    // This adds the plain text between the end of the previous match and the start
                    // of this one. For the first match, that is everything before it.
                    element.Inlines.Add(element.EvaluatedText.Substring(index, m.Index - index));
                    string targetGroup = m.Groups["ref"].Value;
                    string contentGroup = m.Groups["content"].Value;

                    // When either group is empty, the tag text is dropped without creating a
                    // hyperlink.
                    if (!targetGroup.IsNullOrEmpty() && !contentGroup.IsNullOrEmpty())
                    {
                        SiCHyperlink hyperLink = new SiCHyperlink(new Run(contentGroup))
                        {
                            Target = targetGroup
                        };

                        // Each link forwards its Click to HyperlinkClicked with the hyperlink as
                        // sender, so listeners can read its Target.
                        hyperLink.Click += element.OnHyperlinkClicked;

                        //TextBlock Properties in Hyperlink setzen
                        Binding targetPropertyBinding = new Binding("Foreground");
                        // The link foreground is bound to the block, so links follow later
                        // Foreground changes instead of using the default hyperlink color.
                        targetPropertyBinding.Source = element;
                        hyperLink.SetBinding(TextBlock.ForegroundProperty, targetPropertyBinding);

                        element.Inlines.Add(hyperLink);
                    }

                    // The cursor always moves past the whole tag, including skipped tags, so the
                    // raw tag text never reappears.
                    index = m.Index + m.Length;
                }

                // This appends the trailing text. With no matches, the entire EvaluatedText
                // becomes a single run.
                element.Inlines.Add(element.EvaluatedText.Substring(index));
            }
        }

        /// <summary>
        /// Statisch DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty EvaluatedTextProperty;

        /// <summary>
        /// EventHandler der angehangen wird.
        /// Wird nur ausgeführt wenn Hyperlink aus 
        /// EvaluatedText hinzugefügt werden.
        /// </summary>
        public event EventHandler<EventArgs> HyperlinkClicked;

        /// <summary>
        /// Invoked den EvaluatedText EventHandler.
        /// </summary>
        /// <param name="sender">Objekt das den Event geworfen hat.</param>
        /// <param name="e">Parameter.</param>
        protected virtual void OnHyperlinkClicked(object sender, RoutedEventArgs e)
        {
            HyperlinkClicked?.Invoke(sender, e);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Sendet bei Änderungen in StringFormat und StringFromatArg die
        /// aktuellen Werte um die neue Formattierung des strings zu machen.
        /// </summary>
        /// <param name="element">Das zu ändernde SiCTextBlock.</param>
        private static void RefreshFormattedText(SiCTextBlock element)
        {
            // Formatting applies only when the pattern is non-blank and passes
            // ContainsPlaceholders. For example, "Wert: {0}" with "5" gives "Wert: 5". Otherwise
            // the argument is shown raw.
            if (!string.IsNullOrWhiteSpace(element.StringFormat) && element.StringFormat.ContainsPlaceholders())
            {
                // SetCurrentValue keeps any binding on Text in place, rather than replacing it
                // with a local value.
                element.SetCurrentValue(TextProperty, string.Format(element.StringFormat, element.StringFormatArg));
            }
            else
            {
                element.SetCurrentValue(TextProperty, element.StringFormatArg);
            }
        }

        #endregion Static Methods

        #region Events

        /// <summary>
        /// Coerce nochmal aufrufen wenn das Control geladen wurde.
        /// </summary>
        void SiCTextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            // Coercing again on Loaded picks up the parent and binding state, which are not yet
            // available when the constructor runs.
            CoerceValue(OpacityProperty);
        }

        #endregion Events
    }
}
