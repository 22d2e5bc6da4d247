/*
 * Lets the user enter a date in three SiCComboBox template parts, one each for day, month and
 * year, placed in the order of the current culture's short date pattern. The constructor builds
 * the item lists and assigns them, with lengths and watermarks, to the ComboBox1 to ComboBox3
 * properties in that order. OnApplyTemplate then hooks input handlers onto whichever parts exist.
 * While the user types, PreviewTextInput rejects characters that fit no list entry, and
 * TextChanged and KeyDown move focus between the boxes. When a box loses focus, the three
 * ComboBoxN_Text values are padded and joined into DateValue; any change of DateValue, whether
 * from outside or from that join, is parsed and split back into the three texts.
 */
namespace FenraNo.CustomControls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using FenraNo.Manager;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Globalization;


    /// <summary>
    /// Element zur Eingabe und Anzeige eines Datum.
    /// </summary>
    [TemplatePart(Name = TemplatePartComboBox2, Type = typeof(SiCComboBox))]
    [TemplatePart(Name = TemplatePartComboBox3, Type = typeof(SiCComboBox))]
    [TemplatePart(Name = TemplatePartComboBox1, Type = typeof(SiCComboBox))]
    public class SiCDateSelector : Control
    {
        [DllImport("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);

        /// <summary>
        /// Dependency property für DateValue
        /// </summary>
        public static readonly DependencyProperty DateValueProperty = DependencyProperty.Register(
            "DateValue", typeof(string), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(
                string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (o, e) => { ((SiCDateSelector)o).updateComboBoxes(); }));
 
        /// <summary>
        ///  Der Datumswert. Wird automatisch mit den Werten der ComboBoxen aktualisiert.
        /// </summary>
        [Category("Evvovik"), Description("Der Datumswert. Wird automatisch mit den Werten der ComboBoxen aktualisiert."), Browsable(true)]
        public string DateValue
        {
            // Any change to this property, whether through a two-way binding, this setter or the
            // SetValue calls in updateDateValue, runs updateComboBoxes through the callback
            // registered in the metadata. That method re-derives the box texts when the new string
            // parses or is empty.
            get { return (string)GetValue(DateValueProperty); }
            set { SetValue(DateValueProperty, value); }
        }

        #region ComboBoxOne
        /// <summary>
        /// Dependency property für ComboBox1_Text
        /// </summary>
        public static readonly DependencyProperty ComboBox1_TextProperty = DependencyProperty.Register(
            "ComboBox1_Text", typeof(string), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Text für die erste SiCComboBox
        /// </summary>
        [Category("Evvovik"), Description("Text für die erste SiCComboBox"), Browsable(true)]
        public string ComboBox1_Text
        {
            // Written by updateComboBoxes and ComboBoxes_AddPrecedingZero and read by
            // updateDateValue. The property has no change callback, so setting it does not by
            // itself change DateValue, which is only recomposed when a box loses focus.
            get { return (string)GetValue(ComboBox1_TextProperty); }
            set { SetValue(ComboBox1_TextProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox1_Items
        /// </summary>
        public static readonly DependencyProperty ComboBox1_ItemsProperty = DependencyProperty.Register(
            "ComboBox1_Items", typeof(ObservableCollection<SiCComboBoxItem>), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Collection für die erste SiCComboBox
        /// </summary>
        [Category("Evvovik"), Description("Collection für die erste SiCComboBox"), Browsable(true)]
        public ObservableCollection<SiCComboBoxItem> ComboBox1_Items
        {
            // The constructor sets this to the month, day or year list according to the first
            // letter of the first short date pattern part; if that letter is none of M, d or y, it
            // stays null.
            get { return (ObservableCollection<SiCComboBoxItem>)GetValue(ComboBox1_ItemsProperty); }
            set { SetValue(ComboBox1_ItemsProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox1_Watermark
        /// </summary>
        public static readonly DependencyProperty ComboBox1_WatermarkProperty = DependencyProperty.Register(
            "ComboBox1_Watermark", typeof(string), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Watermark der ersten ComboBox
        /// </summary>
        [Category("Evvovik"), Description("Watermark der ersten ComboBox"), Browsable(true)]
        public string ComboBox1_Watermark
        {
            // Set in the constructor from the SiCLanguageManager text for whichever date part sits
            // in the first position.
            get { return (string)GetValue(ComboBox1_WatermarkProperty); }
            set { SetValue(ComboBox1_WatermarkProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox1_Length
        /// </summary>
        public static readonly DependencyProperty ComboBox1_LengthProperty = DependencyProperty.Register(
            "ComboBox1_Length", typeof(int), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Maximale Länge der ersten ComboBox
        /// </summary>
        [Category("Evvovik"), Description("Maximale Länge der ersten ComboBox"), Browsable(true)]
        public int ComboBox1_Length
        {
            // Set to 2 for day or month and 4 for year; it stays at the default 0 when the first
            // pattern part matches none of them.
            get { return (int)GetValue(ComboBox1_LengthProperty); }
            set { SetValue(ComboBox1_LengthProperty, value); }
        }
        #endregion

        #region ComboBoxTwo
        /// <summary>
        /// Dependency property für ComboBox2_Text
        /// </summary>
        public static readonly DependencyProperty ComboBox2_TextProperty = DependencyProperty.Register(
            "ComboBox2_Text", typeof(string), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Text für die zweite SiCComboBox
        /// </summary>
        [Category("Evvovik"), Description("Text für die zweite SiCComboBox"), Browsable(true)]
        public string ComboBox2_Text
        {
            // Second position of the date pattern, handled like ComboBox1_Text: setting it does
            // not update DateValue on its own.
            get { return (string)GetValue(ComboBox2_TextProperty); }
            set { SetValue(ComboBox2_TextProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox2_Items
        /// </summary>
        public static readonly DependencyProperty ComboBox2_ItemsProperty = DependencyProperty.Register(
            "ComboBox2_Items", typeof(ObservableCollection<SiCComboBoxItem>), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Collection für die zweite SiCComboBox
        /// </summary>
        [Category("Evvovik"), Description("Collection für die zweite SiCComboBox"), Browsable(true)]
        public ObservableCollection<SiCComboBoxItem> ComboBox2_Items
        {
            // Holds the list for the part the second pattern element names, or null when that
            // element starts with another letter.
            get { return (ObservableCollection<SiCComboBoxItem>)GetValue(ComboBox2_ItemsProperty); }
            set { SetValue(ComboBox2_ItemsProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox2_Watermark
        /// </summary>
        public static readonly DependencyProperty ComboBox2_WatermarkProperty = DependencyProperty.Register(
            "ComboBox2_Watermark", typeof(string), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Watermark der zweiten ComboBox
        /// </summary>
        [Category("Evvovik"), Description("Watermark der ersten ComboBox"), Browsable(true)]
        public string ComboBox2_Watermark
        {
            get { return (string)GetValue(ComboBox2_WatermarkProperty); }
            set { SetValue(ComboBox2_WatermarkProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox2_Length
        /// </summary>
        public static readonly DependencyProperty ComboBox2_LengthProperty = DependencyProperty.Register(
            "ComboBox2_Length", typeof(int), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Maximale Länge der zweiten ComboBox
        /// </summary>
        [Category("Evvovik"), Description("Maximale Länge der ersten ComboBox"), Browsable(true)]
        public int ComboBox2_Length
        {
            // 2 for day or month, 4 for year, and 0 if the second pattern element matches none.
            get { return (int)GetValue(ComboBox2_LengthProperty); }
            set { SetValue(ComboBox2_LengthProperty, value); }
        }
        #endregion

        #region ComboBoxThree

        /// <summary>
        /// Dependency property für ComboBox3_Text
        /// </summary>
        public static readonly DependencyProperty ComboBox3_TextProperty = DependencyProperty.Register(
            "ComboBox3_Text", typeof(string), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Text für die dritte SiCComboBox
        /// </summary>
        [Category("Evvovik"), Description("Text für die dritte SiCComboBox"), Browsable(true)]
        public string ComboBox3_Text
        {
            // Third position of the date pattern, filled and read the same way as the first two
            // texts.
            get { return (string)GetValue(ComboBox3_TextProperty); }
            set { SetValue(ComboBox3_TextProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox3_Items
        /// </summary>
        public static readonly DependencyProperty ComboBox3_ItemsProperty = DependencyProperty.Register(
            "ComboBox3_Items", typeof(ObservableCollection<SiCComboBoxItem>), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Collection für die dritte SiCComboBox
        /// </summary>
        [Category("Evvovik"), Description("Collection für die dritte SiCComboBox"), Browsable(true)]
        public ObservableCollection<SiCComboBoxItem> ComboBox3_Items
        {
            // Holds the list for the part the third pattern element names, or null when it matches
            // none.
            get { return (ObservableCollection<SiCComboBoxItem>)GetValue(ComboBox3_ItemsProperty); }
            set { SetValue(ComboBox3_ItemsProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox3_Watermark
        /// </summary>
        public static readonly DependencyProperty ComboBox3_WatermarkProperty = DependencyProperty.Register(
            "ComboBox3_Watermark", typeof(string), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Watermark der dritten ComboBox
        /// </summary>
        [Category("Evvovik"), Description("Watermark der ersten ComboBox"), Browsable(true)]
        public string ComboBox3_Watermark
        {
            get { return (string)GetValue(ComboBox3_WatermarkProperty); }
            set { SetValue(ComboBox3_WatermarkProperty, value); }
        }

        /// <summary>
        /// Dependency property für ComboBox3_Length
        /// </summary>
        public static readonly DependencyProperty ComboBox3_LengthProperty = DependencyProperty.Register(
            "ComboBox3_Length", typeof(int), typeof(SiCDateSelector)
            , new FrameworkPropertyMetadata(0));

        /// <summary>
        /// Maximale Länge der dritten ComboBox
        /// </summary>
        [Category("Evvovik"), Description("Maximale Länge der ersten ComboBox"), Browsable(true)]
        public int ComboBox3_Length
        {
            // 2 for day or month, 4 for year, and 0 if the third pattern element matches none.
            get { return (int)GetValue(ComboBox3_LengthProperty); }
            set { SetValue(ComboBox3_LengthProperty, value); }
        }

        #endregion

        /// <summary>
        /// These names must match the part names in the control template. OnApplyTemplate looks
        /// each one up and leaves its field null if the part is absent or is not a SiCComboBox.
        /// </summary>
        private const string TemplatePartComboBox1 = "PART_DateBox1";
        private const string TemplatePartComboBox2 = "PART_DateBox2";
        private const string TemplatePartComboBox3 = "PART_DateBox3";

        /// <summary>
        /// Null until OnApplyTemplate has found the part. updateComboBoxes checks for null before
        /// touching them, because it also runs from the constructor before any template exists.
        /// </summary>
        private SiCComboBox dateBox1;
        private SiCComboBox dateBox2;
        private SiCComboBox dateBox3;

        /// <summary>
        /// Konstruktor
        /// </summary>
        static SiCDateSelector()
        {
            // Points the default style key at this type, so WPF picks the theme style declared for
            // SiCDateSelector rather than the one for Control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCDateSelector), new FrameworkPropertyMetadata(typeof(SiCDateSelector)));
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SiCDateSelector()
        {
            // The switches below assign days, months and years to the three positions by regional
            // date order.
            ObservableCollection<SiCComboBoxItem> days = new ObservableCollection<SiCComboBoxItem>();
            ObservableCollection<SiCComboBoxItem> months = new ObservableCollection<SiCComboBoxItem>();
            ObservableCollection<SiCComboBoxItem> years = new ObservableCollection<SiCComboBoxItem>();
            SiCComboBoxItem item;

            // Monate
            for (int i = 1; i <= 12; i++)
            {
                // Each month becomes a two-character string, so 1 gives 01 and 12 gives 12. This
                // is the same form updateComboBoxes produces, so texts derived from DateValue
                // equal list entries.
                item = new SiCComboBoxItem();
                if (i < 10)
                {
                    item.Content = ("0" + i);
                }
                else
                {
                    item.Content = ("" + i);
                }
                months.Add(item);
            }

            // Tage
            for (int i = 1; i <= 31; i++)
            {
                // The day list is not tied to the month: it holds 01 to 31, 31 entries, for every
                // month.
                item = new SiCComboBoxItem();
                if (i < 10)
                {
                    item.Content = ("0" + i);
                }
                else
                {
                    item.Content = ("" + i);
                }
                days.Add(item);
            }

            // Jahre
            for (int i = DateTime.Today.Year; i >= (DateTime.Today.Year - 115); i--)
            {
                // Years run from the current year down to 115 years earlier, newest first, giving
                // 116 entries as unpadded strings.
                item = new SiCComboBoxItem();
                item.Content = ("" + i);
                years.Add(item);
            }

            // Datumsreihenfolge ermitteln
            string[] order = DateTimeFormatInfo.CurrentInfo.ShortDatePattern.Split(DateTimeFormatInfo.CurrentInfo.DateSeparator.ToCharArray());
            // The three watermark texts come from SiCLanguageManager by resource key and are
            // assigned below to whichever position holds that date part.
            string dayWM = SiCLanguageManager.TranslateString("IDS_Date_Day", "dd");
            string monthWM = SiCLanguageManager.TranslateString("IDS_Date_Month", "MM");
            string yearWM = SiCLanguageManager.TranslateString("IDS_Date_Year", "yyyy");
            // Only the first character of each pattern part is tested, so M, MM and MMM all pick
            // the month list. For a pattern dd.MM.yyyy split on '.', box 1 gets days, box 2 months
            // and box 3 years.
            switch (order[0].ElementAt(0))
            {
                case 'M':
                    ComboBox1_Items = months;
                    ComboBox1_Length = 2;
                    ComboBox1_Watermark = monthWM;
                    break;
                case 'd':
                    ComboBox1_Items = days;
                    ComboBox1_Length = 2;
                    ComboBox1_Watermark = dayWM;
                    break;
                case 'y':
                    ComboBox1_Items = years;
                    ComboBox1_Length = 4;
                    ComboBox1_Watermark = yearWM;
                    break;
            }
            switch (order[1].ElementAt(0))
            {
                case 'M':
                    ComboBox2_Items = months;
                    ComboBox2_Length = 2;
                    ComboBox2_Watermark = monthWM;
                    break;
                case 'd':
                    ComboBox2_Items = days;
                    ComboBox2_Length = 2;
                    ComboBox2_Watermark = dayWM;
                    break;
                case 'y':
                    ComboBox2_Items = years;
                    ComboBox2_Length = 4;
                    ComboBox2_Watermark = yearWM;
                    break;
            }
            switch (order[2].ElementAt(0))
            {
              
                case 'M':
                    ComboBox3_Items = months;
                    ComboBox3_Length = 2;
                    ComboBox3_Watermark = monthWM;
                    break;
                case 'd':
                    ComboBox3_Items = days;
                    ComboBox3_Length = 2;
                    ComboBox3_Watermark = dayWM;
                    break;
                case 'y':
                    ComboBox3_Items = years;
                    ComboBox3_Length = 4;
                    ComboBox3_Watermark = yearWM;
                    break;
               
            }

            // DateValue still holds its empty default here, so this call takes the empty branch
            // and clears the three texts. The template fields are still null, so no SelectedIndex
            // is touched.
            updateComboBoxes();
        }

        /// <summary>
        /// Aktualisiert den Wert der Eigenschaft DateValue
        /// </summary>
        private void updateDateValue()
        {
            // If at least one box has text, the three texts are joined even when the others are
            // empty, so a partial entry still produces a string. DateValue is cleared only when
            // all three are empty.
            if (!ComboBox1_Text.IsNullOrEmpty() || !ComboBox2_Text.IsNullOrEmpty() || !ComboBox3_Text.IsNullOrEmpty())
            {
                string answ;

                // The culture's own separator joins the parts. With separator '.', the texts 05,
                // 11 and an empty third text give 05.11. as the result.
                string sep = DateTimeFormatInfo.CurrentInfo.DateSeparator;
                answ = ComboBox1_Text + sep +
                       ComboBox2_Text + sep +
                       ComboBox3_Text;

                // Writing through SetValue fires the DateValue callback, which parses this string
                // and rewrites the box texts if it parses. If it does not parse and is not empty,
                // the texts stay as the user typed them.
                SetValue(DateValueProperty, answ);
            }
            else
            {
                // Clearing DateValue also fires the callback, which empties the texts and resets
                // the selected index of every box found in the template.
                SetValue(DateValueProperty, string.Empty);
            }
        }

        /// <summary>
        /// Aktualisiert die Text-Werte der ComboBoxen.
        /// </summary>
        private void updateComboBoxes()
        {
            DateTime dtm;
            // TryParse reads the string with the current culture, the same culture whose short
            // date pattern decides below which box receives which part.
            if (DateTime.TryParse(DateValue, out dtm))
            {
                string[] erg = new string[3];
                string[] pattern = DateTimeFormatInfo.CurrentInfo.ShortDatePattern.Split(DateTimeFormatInfo.CurrentInfo.DateSeparator.ToCharArray());
                // Each of the three positions takes the part its pattern element starts with. An
                // element starting with any other letter leaves its slot null, and that null then
                // becomes the box text.
                for (int i = 0; i < 3; i++)
                {
                    if (pattern[i].StartsWith("d"))
                    {
                        // Days and months are padded to two digits so they equal the list entries:
                        // day 5 becomes 05, while day 23 stays 23. The year is written without
                        // padding.
                        erg[i] = dtm.Day.ToString();
                        if (dtm.Day < 10)
                        {
                            erg[i] = "0" + erg[i];
                        }
                    }
                    else if (pattern[i].StartsWith("M"))
                    {
                        erg[i] = dtm.Month.ToString();
                        if (dtm.Month < 10)
                        {
                            erg[i] = "0" + erg[i];
                        }
                    }
                    else if (pattern[i].StartsWith("y"))
                    {
                        erg[i] = dtm.Year.ToString();
                    }
                }
                
                // These assignments do not call updateDateValue, so refreshing the texts from
                // DateValue does not loop back into DateValue.
                ComboBox1_Text = erg[0];
                ComboBox2_Text = erg[1];
                ComboBox3_Text = erg[2];
            }
            else if (DateValue == null || DateValue == string.Empty)
            {
                // Only a null or empty DateValue clears the texts; a non-empty string that fails
                // to parse leaves whatever the boxes showed.
                ComboBox1_Text = string.Empty;
                ComboBox2_Text = string.Empty;
                ComboBox3_Text = string.Empty;
                // SelectedIndex is reset too, so no list entry stays selected after the text is
                // cleared. The null checks cover calls made before OnApplyTemplate.
                if (dateBox1 != null) { dateBox1.SelectedIndex = -1; }
                if (dateBox2 != null) { dateBox2.SelectedIndex = -1; }
                if (dateBox3 != null) { dateBox3.SelectedIndex = -1; }
            }
            
        }

        /// <summary>
        /// Fügt den Werten der ComboBoxen eine vorangestellte 0 hinzu, falls sie nur eine Ziffer besitzen
        /// </summary>
        private void ComboBoxes_AddPrecedingZero()
        {
            int cOne = 0;
            int cTwo = 0;
            int cThr = 0;

            bool cOneRet = false;
            bool cTwoRet = false;
            bool cThrRet = false;

            // Every non-digit is removed before parsing, so 7a reads as 7. An empty or digit-free
            // text fails TryParse and is left unchanged.
            string validatePattern = @"[^\d]"; //Admits only numbers
            cOneRet = Int32.TryParse(Regex.Replace(ComboBox1_Text, validatePattern, ""), out cOne);
            cTwoRet = Int32.TryParse(Regex.Replace(ComboBox2_Text, validatePattern, ""), out cTwo);
            cThrRet = Int32.TryParse(Regex.Replace(ComboBox3_Text, validatePattern, ""), out cThr);

            // Only values 0 to 9 are padded, and the padding is built from the parsed number. So 7
            // becomes 07, 007 also becomes 07, 0 becomes 00, and 12 or a four-digit year is left
            // alone. The rule applies to every position, including a year box holding a single
            // digit.
            if (cOneRet && cOne >= 0 && cOne < 10)
            {
                SetValue(ComboBox1_TextProperty, "0" + cOne);
            }
            if (cTwoRet && cTwo >= 0 && cTwo < 10)
            {
                SetValue(ComboBox2_TextProperty, "0" + cTwo);
            }
            if (cThrRet && cThr >= 0 && cThr < 10)
            {
                SetValue(ComboBox3_TextProperty, "0" + cThr);
            }
        }

        /// <summary>
        /// Zeichnet das Steuerelement neu
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base call runs first. The parts are then fetched by name, and each missing one
            // is skipped so the others are still wired.
            base.OnApplyTemplate();

            dateBox1 = GetTemplateChild(TemplatePartComboBox1) as SiCComboBox;
            if (dateBox1 != null)
            {
                // Clearing the selection starts each box with no list entry chosen, matching the
                // empty texts set in the constructor.
                dateBox1.SelectedIndex = -1;
                // Leaving any box pads all three texts and recomposes DateValue, not just the text
                // of the box that lost focus.
                dateBox1.LostFocus += DateBox_LostFocus;
                // Text changes are caught through the routed TextBoxBase.TextChangedEvent
                // registered on the box, so edits raised by a text box inside it also reach
                // DateBox_TextChanged.
                dateBox1.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(DateBox_TextChanged));
                // KeyDown turns separator keys and Shift+Tab into focus moves; PreviewTextInput
                // filters characters before they are inserted.
                dateBox1.KeyDown += DateBox_KeyDown;
                dateBox1.PreviewTextInput += new TextCompositionEventHandler(DateBox_PreviewTextInput);

            }

            // The second and third parts are wired exactly like the first, so all three share the
            // same four handlers.
            dateBox2 = GetTemplateChild(TemplatePartComboBox2) as SiCComboBox;
            if (dateBox2 != null)
            {
                dateBox2.SelectedIndex = -1;
                dateBox2.LostFocus += DateBox_LostFocus;
                dateBox2.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(DateBox_TextChanged));
                dateBox2.KeyDown += DateBox_KeyDown;
                dateBox2.PreviewTextInput += new TextCompositionEventHandler(DateBox_PreviewTextInput);

            }

            dateBox3 = GetTemplateChild(TemplatePartComboBox3) as SiCComboBox;
            if (dateBox3 != null)
            {
                dateBox3.SelectedIndex = -1;
                dateBox3.LostFocus += DateBox_LostFocus;
                dateBox3.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(DateBox_TextChanged));
                dateBox3.KeyDown += DateBox_KeyDown;
                dateBox3.PreviewTextInput += new TextCompositionEventHandler(DateBox_PreviewTextInput);

            }
        }

        /// <summary>
        /// Behandelt das Verlassen des Focus
        /// </summary>
        /// <param name="sender">Das aktuelle Objekt.</param>
        /// <param name="e">Die Ereignisparameter.</param>
        private void DateBox_LostFocus(object sender, EventArgs e)
        {
            // Padding runs only when the sender is a SiCComboBox, and always before the join, so
            // DateValue receives 07 rather than 7. updateDateValue runs in either case.
            SiCComboBox comboBox = sender as SiCComboBox;
            if (comboBox != null)
            {
                // Vorangestellte Nullen hinzufügen, falls fehlend
                this.ComboBoxes_AddPrecedingZero(); 
            }

            updateDateValue();
        }

        /// <summary>
        /// Behandelt die Änderung des Textes.
        /// </summary>
        /// <param name="sender">Das aktuelle Objekt.</param>
        /// <param name="e">Die Ereignisparameter.</param>
        private void DateBox_TextChanged(object sender, EventArgs e)
        {
            SiCComboBox comboBox = sender as SiCComboBox;
            if (comboBox != null)
            {
                //Cursor an die Position direkt nach einem Trennzeichen setzen
                string cursorPositionPattern = @"(\.+)$";
                // The pattern matches a run of '.' characters at the end of the text, such as the
                // dot in 12., and selects that run so the next typed character replaces it. Other
                // separator characters are not matched.
                Match cursPosMatch = Regex.Match(comboBox.Text, cursorPositionPattern);
                if (cursPosMatch != null && cursPosMatch.Length > 0)
                {
                    comboBox.SelectionStart = comboBox.SelectionLength = 0;
                    comboBox.SelectionStart = cursPosMatch.Index;
                    comboBox.SelectionLength = cursPosMatch.Length;
                }

                string numberPattern = @"(\d+)";
                // Regex.Match finds only the first run of digits: in 1.2 the run is 1, and its
                // length is what gets compared with MaxLength.
                Match numMatch = Regex.Match(comboBox.Text, numberPattern);
                // Once the first run of digits reaches MaxLength, focus moves on; with MaxLength
                // 2, typing "1" then "2" in the day box moves to the next box after "12". Only a
                // box that holds the keyboard focus passes it on: padding or a new DateValue
                // changes the text of a box that the user is not typing in.
                if (numMatch != null && numMatch.Length >= comboBox.MaxLength && comboBox.IsKeyboardFocusWithin)
                {
                    TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                    // Focus is moved from Keyboard.FocusedElement rather than from the box, so the
                    // request starts at the element that actually holds focus. If that element is
                    // not a FrameworkElement, nothing moves.
                    IInputElement focused = Keyboard.FocusedElement;
                    FrameworkElement frameElement = focused as FrameworkElement;
                    if (frameElement != null)
                    {
                        frameElement.MoveFocus(tRequest);
                    }
                }
                
            }
        }

        /// <summary>
        /// Behandelt den erhalt des Focus
        /// </summary>
        /// <param name="e">Die Ereignisparameter.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e); // Wichtig: Behandelt bereits "Tab" und "Shift+Tab"

            // After the base handling, focus is passed on to the next element in traversal order,
            // so the selector itself does not keep focus.
            TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
            this.MoveFocus(tRequest);
        }

        /// <summary>
        /// Behandelt das Ereignis KeyDown für ein Textfeld.
        /// </summary>
        /// <param name="sender">Das aktuelle Objekt.</param>
        /// <param name="e">Die Ereignisparameter.</param>
        private void DateBox_KeyDown(object sender, KeyEventArgs e)
        {
            SiCComboBox comboBox = sender as SiCComboBox;
            // These are keys a user may type as a date separator: numpad divide, period, minus on
            // both the main keys and the numpad, numpad decimal, comma and space.
            List<Key> nextCaseKeys = new List<Key>{Key.Divide, Key.OemPeriod, Key.OemMinus, Key.Subtract, Key.Decimal, Key.OemComma, Key.Space};
            if (comboBox != null && nextCaseKeys.Contains(e.Key))
            {
                // Marking the key handled keeps it from reaching the box, so a separator is never
                // inserted as text. Instead focus moves on: typing 5 then '.' in the day box
                // leaves the text 5, which becomes 05 when that box loses focus.
                e.Handled = true;

                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                IInputElement focused = Keyboard.FocusedElement;
                FrameworkElement frameElement = focused as FrameworkElement;
                if (frameElement != null)
                {
                    frameElement.MoveFocus(tRequest);
                }
            }
            else if (comboBox != null && (e.Key == Key.OemBackTab || 
                            (e.Key == Key.Tab &&
                                (Keyboard.Modifiers & ModifierKeys.Shift
                                 ) == ModifierKeys.Shift)
                            )
                        )
            {
                // Shift is detected by masking it out of the modifiers, so Shift together with
                // other modifiers also counts. Plain Tab is not handled here and keeps its default
                // behaviour.
                e.Handled = true;

                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Previous);
                IInputElement focused = Keyboard.FocusedElement;
                FrameworkElement frameElement = focused as FrameworkElement;
                if (frameElement != null)
                {
                    frameElement.MoveFocus(tRequest);
                }
            }
        }

        /// <summary>
        /// Behandelt das Ereignis PreviewTextInput.
        /// </summary>
        /// <param name="sender">Das aktuelle Objekt.</param>
        /// <param name="e">Die Ereignisparameter.</param>
        private void DateBox_PreviewTextInput(object sender, TextCompositionEventArgs e) //ignore letters addtitionally
        {
            SiCComboBox comboBox = sender as SiCComboBox;
            if (comboBox != null)
            {
                // Temporärer Text, der erst nach der Texteingabe durch den Nutzer aktuell wäre
                string tempText = comboBox.Text;
                // The candidate text is what the box would hold after this input: any selected
                // range is removed first, then the input is inserted at the caret.
                if (comboBox.SelectionStart >= 0 && comboBox.SelectionLength > 0)
                {
                    tempText = tempText.Remove(comboBox.SelectionStart, comboBox.SelectionLength);
                }
                // With 3 in a day box, the caret after it and no selection, typing 1 gives the
                // candidate 31 and typing 5 gives 35.
                string stringToCheck = tempText.Insert(comboBox.SelectionStart, e.Text);

                // Überprüfung ob die Eingabe konform zu einem Eintrag in der DropDownListe ist
                bool isValid = false;

                foreach (SiCComboBoxItem item in comboBox.Items)
                {
                    // An entry matches if it starts or ends with the candidate, so 31 fits the day
                    // list and 35 does not. The ends-with test also lets a single 5 through, since
                    // 05, 15 and 25 end with it. Letters fit no entry, because every entry is
                    // digits only.
                    if (item.Content.ToString().StartsWith(stringToCheck) || item.Content.ToString().EndsWith(stringToCheck))
                    {
                        isValid = true;
                    }
                }

                // Reagierde nur auf Zeichen die passend sind und wenn komplette Eingabe passend ist
                if (!isValid)
                {
                    // Handling the event discards the input, so a character that would make the
                    // text fit no entry never appears. A box with no items matches nothing and
                    // rejects every character.
                    e.Handled = true;
                }
            }
        }
    }
}
