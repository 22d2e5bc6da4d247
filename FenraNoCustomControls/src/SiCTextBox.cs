using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.ComponentModel;

namespace FenraNo.CustomControls
{
    /// <summary>
    /// Textbox mit einigen zusätzlichen Features.
    /// Unter Anderem:
    /// * Eingabe-Pattern
    /// * Setzen des Focus muss nich mehr im Code gemacht werden
    /// </summary>
    public class SiCTextBox : TextBox, ICommandSource
    {
        #region Constructor and Static Constructor

        /// <summary>
        /// All dependency properties are registered here before the default style key and the
        /// class-level ClearText binding.
        /// </summary>
        static SiCTextBox()
        {
            // Default lets every character through. Filtering and range checks apply only to
            // IntOnly and FloatOnly.
            InputPatternProperty =
                DependencyProperty.Register(nameof(InputPattern), typeof(SiEInputPatternTextBox), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(SiEInputPatternTextBox.Default));

            StylePatternProperty = 
                DependencyProperty.Register(nameof(StylePattern), typeof(SiEStylePatternTextBox), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(SiEStylePatternTextBox.Default));

            IsTextCoercedProperty = DependencyProperty.Register( nameof(IsTextCoerced), typeof(bool), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(false));

            // Two-way binding by default lets the automatic reset to false flow back to a bound
            // view model.
            SetFocusSwitchProperty = 
                DependencyProperty.Register(nameof(SetFocusSwitch), typeof(bool), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SetFocusSwitchPropertyChanged));

            WatermarkProperty =
                DependencyProperty.Register(nameof(Watermark), typeof(string), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(String.Empty));

            ShowWatermarkProperty =
                DependencyProperty.Register(nameof(ShowWatermark), typeof(bool), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(false));

            // NaN means no bound. Range checking stays off until both bounds are set to numbers.
            NumericalValueRangeMinimumProperty =
                DependencyProperty.Register(nameof(NumericalValueRangeMinimum), typeof(double), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(double.NaN, NumericalValueRangeChanged));
            NumericalValueRangeMaximumProperty =
                DependencyProperty.Register(nameof(NumericalValueRangeMaximum), typeof(double), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(double.NaN, NumericalValueRangeChanged));
            IsNumericalValueOutOfRangeProperty =
                DependencyProperty.Register(nameof(IsNumericalValueOutOfRange), typeof(bool), typeof(SiCTextBox),
                new FrameworkPropertyMetadata(false));

            CommandProperty =
                DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(SiCTextBox));

            CommandParameterProperty =
                DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(SiCTextBox));

            CommandTargetProperty =
                DependencyProperty.Register(nameof(CommandTarget), typeof(IInputElement), typeof(SiCTextBox));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCTextBox), new FrameworkPropertyMetadata(typeof(SiCTextBox)));

            // This is a single static command shared by all instances. The class binding routes it
            // to whichever SiCTextBox it is invoked on.
            ClearText = new RoutedCommand("ClearText", typeof(SiCTextBox));

            CommandManager.RegisterClassCommandBinding(typeof(SiCTextBox), new CommandBinding(ClearText, OnClearTextCommand, OnCanClearTextCommand));
        }

        public SiCTextBox()
            : base()
        {
            // Pasted text does not go through PreviewTextInput, so it is filtered separately by
            // this handler.
            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(CheckPastedInput));
        }

        #endregion Constructor and Static Constructor

        #region Static Methods

        /// <summary>
        /// ICommand das den Befehl ClearText auf den SiCTextBox ausführt.
        /// Löscht den Text im Feld.
        /// </summary>
        public static RoutedCommand ClearText
        {
            get;
            private set;
        }

        #endregion Static Methods

        #region DependencyProperty InputPattern

        /// <summary>
        ///  Bestimmt die Art der Eingabe.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurueck oder setzt das Pattern mit welchem der Input validiert wird. Nur gueltiger Userinput wird zugelassen.")]
        public SiEInputPatternTextBox InputPattern
        {
            get => (SiEInputPatternTextBox)GetValue(InputPatternProperty);
            set => SetValue(InputPatternProperty, value);
        }

        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty InputPatternProperty;
        #endregion DependencyProperty InputPattern

        #region DependencyProperty StylePattern

        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurück oder setzt das visuelle Pattern welches dieser ToggleButton annehmen soll.")]
        public SiEStylePatternTextBox StylePattern
        {
            get => (SiEStylePatternTextBox)GetValue(StylePatternProperty);
            set => SetValue(StylePatternProperty, value);
        }

        public static readonly DependencyProperty StylePatternProperty;

        #endregion DependencyProperty StylePattern

        #region DependencyProperty IsTextCoerced

        /// <summary>
        /// Wenn aktiv, wird die anstehende Source-Update-Anforderung der TextBox-Bindung beibehalten, auch wenn es nicht zu einem TextChanged-Event kommt.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurück oder setzt einen Wert, der festlegt ob der Text Coerced wird oder nicht.")]
        public bool IsTextCoerced
        {
            get => (bool)GetValue(IsTextCoercedProperty);
            set => SetValue(IsTextCoercedProperty, value);
        }

        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsTextCoercedProperty;

        #endregion DependencyProperty IsTextCoerced

        #region DependencyProperty SetFocusSwitch

        /// <summary>
        /// Diese Eigenschaft wird nach jeder Änderung getriggert. Eine Änderung findet nur statt wenn im SiCTextBox der Wert für 
        /// SetFocusSwitch geändert wird.
        /// </summary>
        /// <param name="sender">Objekt das den Event getriggert hat.</param>
        /// <param name="args">Eigenschaften des Events.</param>
        private static void SetFocusSwitchPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCTextBox element = sender as SiCTextBox;
            if (element != null && args.NewValue != null)
            {
                // Only a transition to true acts. The reset to false is posted at Send priority,
                // so the property behaves like a push button and the next true is a real change
                // again.
                if ((bool)args.NewValue)
                {
                    //Focus und text marieren
                    if (element.IsEnabled && element.Focusable)
                    {
                        // Selecting all first means the user's next typing replaces the whole text
                        // once focus arrives.
                        element.SelectAll();
                        element.Focus();
                    }

                    //Property zurücksetzen
                    element.Dispatcher.BeginInvoke(new Action(() => { element.SetCurrentValue(SetFocusSwitchProperty, false); }), DispatcherPriority.Send);
                }
            }
        }

        /// <summary>
        /// Wird dieser Wert auf true gesetzt wird der Focus auf das textFeld gewechselt.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurück oder setzt einen Wert, der wie ein Tastschalter zu bedienen ist. Ein Setzen der Property auf True bewirkt die Ausführung der Funktion Focus.")]
        public bool SetFocusSwitch
        {
            get => (bool)GetValue(SetFocusSwitchProperty);
            set => SetValue(SetFocusSwitchProperty, value);
        }

        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty SetFocusSwitchProperty;
        #endregion DependencyProperty SetFocusSwitch

        #region DependencyProperty Watermark / ShowWatermark

        /// <summary>
        /// Text welcher angezeigt werden soll.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurück oder setzt das Wasserzeichen, dass angezeigt werden soll. Das Wasserzeichen wird nur angezeigt, wenn AcceptsReturn auf false sowie ShowWatermark auf True ist.")]
        public string Watermark
        {
            get => (string)GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }

        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty;

        /// <summary>
        /// Auch angezeigt wird, wenn zusätzlich AcceptsReturn auf false steht.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurück oder setzt einen Wert der angibt, ob ein Wasserzeichen angezeigt werden soll oder nicht.")]
        public bool ShowWatermark
        {
            get => (bool)GetValue(ShowWatermarkProperty);
            set => SetValue(ShowWatermarkProperty, value);
        }

        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ShowWatermarkProperty;
        #endregion DependencyProperty Watermark / ShowWatermark

        #region DependencyProperty NumericValueRange / IsNumericValueOutOfRange

        /// <summary>
        /// Gibt die untere Grenze des Bereichs an ,den die TextBox ohne Anzeige eines
        /// Fehlers (über Validation.ErrorTemplate) akzeptiert.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt die untere Grenze des Bereichs an, den die TextBox ohne Anzeige eines Fehlers akzeptiert. Wird nur bei den InputPatterns IntOnly und FloatOnly unterstützt.")]
        public double NumericalValueRangeMinimum
        {
            get => (double)GetValue(NumericalValueRangeMinimumProperty);
            set => SetValue(NumericalValueRangeMinimumProperty, value);
        }

        private static void NumericalValueRangeChanged(DependencyObject sender,
                                                       DependencyPropertyChangedEventArgs args)
        {
            var element = sender as SiCTextBox;
            if (element != null && args.NewValue != null)
            {
                element.ValidateValueRange();
            }
        }

        /// <summary>
        /// Gibt die obere Grenze des Bereichs an ,den die TextBox ohne Anzeige eines
        /// Fehlers (über Validation.ErrorTemplate) akzeptiert.
        /// </summary>
        [Description("Gibt die untere Grenze des Bereichs an, den die TextBox ohne Anzeige eines Fehlers akzeptiert. Wird nur bei den InputPatterns IntOnly und FloatOnly unterstützt.")]
        [Category("Evvovik")]
        [Browsable(true)]
        public double NumericalValueRangeMaximum
        {
            get => (double)GetValue(NumericalValueRangeMaximumProperty);
            set => SetValue(NumericalValueRangeMaximumProperty, value);
        }

        /// <summary>
        /// Gibt an, ob der wert in der Textbox innerhalb des durch NumericalValueMinimum und Maximum
        /// angegebenen Bereich liegt, oder nicht.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt an, ob der Zahlenwert in der TextBox innerhalb des durch NumericalValueMinimum und NumericalValueMaximum angegebenen Bereichs liegt oder nicht.")]
        public bool IsNumericalValueOutOfRange
        {
            get => (bool)GetValue(IsNumericalValueOutOfRangeProperty);
            set => SetValue(IsNumericalValueOutOfRangeProperty, value);
        }

        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty NumericalValueRangeMinimumProperty;
        
        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty NumericalValueRangeMaximumProperty;

        /// <summary>
        /// Statischer DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsNumericalValueOutOfRangeProperty;

        #endregion DependencyProperty NumericValueRange / IsNumericValueOutOfRange

        #region DependencyProperty Command / CommandParameter / CommandTarget

        /// <summary>
        /// Ein Befehl, der ausgeführt werden soll, wenn der user nach der Eingabe Enter drückt.
        /// </summary>
        [Description("Gibt zurück oder setzt ein Command welches ausgeführt wird, wenn die Eingabe in der SiCTextBox durch Enter oder Return bestätigt wird.")]
        [Category("Evvovik")]
        [Browsable(true)]
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Parameter, mit dem Command ausgeführt wird.
        /// </summary>
        [Browsable(true)]
        [Category("Evvovik")]
        [Description("Gibt zurück oder setzt den Parameter der bei der Property Command mit übergeben werden soll.")]
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Ziel, an dem der Befehl ausgeführt wird.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt zurück oder setzt das Target auf dem das ICommand in der Property Command ausgeführt werden soll.")]
        public IInputElement CommandTarget
        {
            get => (IInputElement)GetValue(CommandTargetProperty);
            set => SetValue(CommandTargetProperty, value);
        }

        /// <summary>
        /// Statischer DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CommandProperty;

        /// <summary>
        /// Statischer DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty;

        /// <summary>
        /// Statischer DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty;

        #endregion DependencyProperty Command / CommandParameter / CommandTarget

        #region Protected and Private Methods

        /// <summary>
        /// Wird durch jede Änderung des Values ausgelöst. 
        /// Aktiviert bei gesetztem IsTextCoerced einen Binding-Refresh.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // The range flag is updated before the source is pushed, so consumers see the flag
            // matching the new text.
            ValidateValueRange();
            if (IsTextCoerced)
            {
                // With IsTextCoerced, every text change is pushed to the source, whatever
                // UpdateSourceTrigger the binding uses.
                var expr = GetBindingExpression(TextProperty);
                if (expr != null)
                {
                    expr.UpdateSource();   
                }
            }
        }

        /// <summary>
        /// Validiert den Wertebereich der Zahlen welcher über die Properties
        /// NumericalValueRangeMinimum und NumericalValueRangeMaximum angegeben wird.
        /// </summary>
        private void ValidateValueRange()
        {
            if (InputPattern == SiEInputPatternTextBox.FloatOnly ||
                InputPattern == SiEInputPatternTextBox.IntOnly)
            {
                // Equal bounds disable the check, so min 0 and max 0 never flag. With min 1 and
                // max 10, "12" flags as out of range, while "abc" or empty text flag as
                // unparsable.
                if (NumericalValueRangeMinimum != NumericalValueRangeMaximum &&
                    !(double.IsNaN(NumericalValueRangeMinimum)) &&
                    !(double.IsNaN(NumericalValueRangeMaximum)))
                {
                    double value;
                    if (double.TryParse(Text, out value))
                    {
                        SetCurrentValue(IsNumericalValueOutOfRangeProperty, !(value <= NumericalValueRangeMaximum &&
                                        value >= NumericalValueRangeMinimum));
                        // Whenever the text parses, validation errors on the Text binding are
                        // cleared, whether the value is in range or not. Unbound text has none.
                        BindingExpression textBinding = GetBindingExpression(TextProperty);
                        if (textBinding != null)
                        {
                            Validation.ClearInvalid(textBinding);
                        }
                    }
                    else
                    {
                        // Text that does not parse counts as out of range, so an empty box is
                        // flagged once both bounds are set.
                        SetCurrentValue(IsNumericalValueOutOfRangeProperty, true);
                    }
                }
            }
        }

        /// <summary>
        /// Überschreibt die Tastendruck-Methode.
        /// Wird genutzt um bei Drücken der Enter-Taste den Command auszuführen.
        /// </summary>
        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            // The command runs on key up, so the Enter keystroke is finished before the text is
            // trimmed and the command executes.
            base.OnPreviewKeyUp(e);
            // In a multi-line box, plain Enter must still insert a line break, so Ctrl is also
            // required there.
            bool raiseCommand = false;

            //Enter löst aus.
            if (!AcceptsReturn)
            {
                raiseCommand = e.Key == Key.Return;
            }
            //Enter-Taste löst nur aus wenn auch die Ctrl-Taste gedrückt wird.
            else
            {
                raiseCommand = e.Key == Key.Return && Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
            }

            //RaiseCommand
            if (raiseCommand)
            {
                RaiseCommand();
            }
        }

        /// <summary>
        /// Überschreibt die Texteingabe-Methode.
        /// Diese wird genutzt um jede Eingabe durch das Pattern zu filtern.
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);

            HandleTextInput(e);
        }

        /// <summary>
        /// Überschreibt die Tastendruck-Methode.
        /// Wird genutzt um bei Drücken der Leretaste den Text nicht anzunehmen.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            //after key is pressed the input will not be handled so it needs to get blocked here instead of going to OnPreviewTextInput
            switch (InputPattern)
            {
                case SiEInputPatternTextBox.Default:
                    break;
                case SiEInputPatternTextBox.IntOnly:
                case SiEInputPatternTextBox.FloatOnly:
                    // Only the numeric patterns block the space key. Default keeps it.
                    if (e.Key == Key.Space)
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Führt Command aus.
        /// </summary>
        private void RaiseCommand()
        {
            // The text is trimmed before the command runs, and this happens even when the command
            // then cannot execute.
            if (this.Command != null)
            {
                //nur das getrimmte Zeug soll zurückgegeben werden.
                SetCurrentValue(TextProperty, Text.Trim());

                // Routed commands receive CommandTarget for routing, and run only when that target
                // allows it. Any other ICommand gets only the parameter.
                RoutedCommand command = this.Command as RoutedCommand;

                // Wenn der Befehl ein RoutedCommand 
                // und darüber darf es aufgerufen werden.
                if (command != null && command.CanExecute(CommandParameter, CommandTarget))
                {
                    command.Execute(CommandParameter, CommandTarget);
                }
                // Wenn es kein RoutedCommand ist und Parameter + Target nicht unbedingt nötig sind.
                else if (command == null && Command.CanExecute(CommandParameter))
                {
                    Command.Execute(CommandParameter);
                }
                    
            }
        }

        /// <summary>
        /// Wird nach dem Pasten von Text ausgeführt. Kümmert sich um die Kontrolle
        /// des Inhaltes auf die angegebenen Regeln, es wird auch bei Copy&amp;Paste ausgeführt.
        /// </summary>
        private void CheckPastedInput(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                var pastedText = e.DataObject.GetData(typeof(string)).ToString();
                // Every character is checked on its own, so a single invalid character rejects the
                // whole paste. A FloatOnly box takes a decimal separator, as when typing.
                foreach (char character in pastedText)
                {
                    bool isSeparator = InputPattern == SiEInputPatternTextBox.FloatOnly && (character == '.' || character == ',');
                    if (!isSeparator && !ValidateInputText(character.ToString()))
                    {
                        e.CancelCommand();
                        break;
                    }
                }
            }
            else
            {
                // Data that is not a string is always rejected, even with the Default pattern.
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Überprüft ob die Eingabe in das Patternmuster passt.
        /// </summary>
        /// <param name="inputText">Zu prüfende Text-Eingabe</param>
        /// <returns>Gültige Eingabe</returns>
        protected virtual bool ValidateInputText(string inputText)
        {
            switch (InputPattern)
            {
                case SiEInputPatternTextBox.IntOnly:
                    return ValidateIntOnlyInputText(inputText);
                case SiEInputPatternTextBox.FloatOnly:
                    return ValidateFloatOnlyInputText(inputText);
                default:
                    // Default and any unlisted pattern accept all input.
                    return true;
            }
        }
        /// <summary>
        /// Überprüft ob ein string nur aus Ziffern 0-9 und dem Minus-Zeichen besteht
        /// </summary>
        /// <param name="inputText">Zu überprüfender String</param>
        /// <returns>True wenn er nur aus den entsprechenden Zeichen besteht, false wenn nicht.</returns>
        protected virtual bool ValidateFloatOnlyInputText(string inputText)
        {
            // The input is tested character by character, so only digits and a minus sign pass.
            Regex rgx = new Regex("[^0-9-]+");
            return !rgx.IsMatch(inputText);
        }

        /// <summary>
        /// Überprüft ob ein String eine Zahl enthält.
        /// </summary>
        protected virtual bool ValidateIntOnlyInputText(string inputText)
        {
            int value;
            // Typed input is usually one character, so in practice only the digits 0 to 9 pass
            // here.
            return int.TryParse(inputText, out value);
        }

        /// <summary>
        /// Wird aus OnTextInput aufgerufen. Handling der Eingaben mit Tastatur und nicht Copy&amp;Paste.
        /// </summary>
        protected virtual void HandleTextInput(TextCompositionEventArgs e)
        {
            if (InputPattern == SiEInputPatternTextBox.FloatOnly)
            {
                // Across the whole text, only one decimal separator is allowed, either "." or ",".
                // The first one bypasses ValidateInputText.
                if (e.Text.Equals(".") || e.Text.Equals(","))
                {
                    if (Text.Contains(".") || Text.Contains(","))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            if (!ValidateInputText(e.Text))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Event handler für das ClearText command.
        /// </summary>
        private static void OnClearTextCommand(object sender, ExecutedRoutedEventArgs e)
        {
            SiCTextBox element = sender as SiCTextBox;

            if (element != null)
            {
                // The text is cleared before RaiseCommand, so the command always sees an empty
                // Text.
                element.Clear();
                element.RaiseCommand();
            }
        }

        /// <summary>
        /// Event handler der die Ausführung des Commands behandelt.
        /// </summary>
        private static void OnCanClearTextCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            bool canExecute = false;
            SiCTextBox siCTextBox = sender as SiCTextBox;
            if (siCTextBox != null)
                canExecute = !String.IsNullOrEmpty(siCTextBox.Text);
            e.CanExecute = canExecute;
        }

        #endregion Protected and Private Methods

    }
}
