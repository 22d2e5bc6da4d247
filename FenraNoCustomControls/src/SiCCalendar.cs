using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace FenraNo.CustomControls
{
    #region class SiCCalendar

    /// <summary>
    /// Erweiterung des Standardkalenders um Fälligkeitsdatumeigenschaften.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Calendar"/>
    public class SiCCalendar : Calendar
    {
        #region Dependency Properties

        /// <summary>
        /// Identifiziert das <see cref="BlackoutDate"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty BlackoutDateProperty = DependencyProperty.Register("BlackoutDate", typeof(DateTime?), typeof(SiCCalendar), new FrameworkPropertyMetadata(DateTime.Today, new PropertyChangedCallback(BlackoutDatePropertyChanged)));
        #endregion

        #region public properties
        /// <summary>
        /// Gibt zurück oder setzt ein Datum, welches das erste selektierbare Datum darstellt. 
        /// D.h. alle Daten vor dem BlackoutDate werden zu den BlackoutDates hinzugefügt. 
        /// Der Default ist DateTime.Today.
        /// </summary>
        [System.ComponentModel.Description("Gibt zurück oder setzt ein Datum, welches das erste selektierbare Datum darstellt. D.h. alle Daten vor dem BlackoutDate werden zu den BlackoutDates hinzugefügt. Der Default ist DateTime.Today."), System.ComponentModel.Category("Evvovik"), System.ComponentModel.Browsable(true)]
        public DateTime? BlackoutDate
        {
            // The value is nullable, and null means "block all past days" rather than "block
            // nothing". The registered default is DateTime.Today, so days before today are blocked
            // without any setup.
            get { return (DateTime?)GetValue(BlackoutDateProperty); }
            set { SetValue(BlackoutDateProperty, value); }
        }

        /// <summary>
        /// Every change to BlackoutDate rebuilds the blackout list from scratch. Earlier entries,
        /// including ones added by callers, are therefore lost.
        /// </summary>
        private static void BlackoutDatePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var control = sender as SiCCalendar;
            if (control != null)
            {
                // A null new value gives a null DateTime? here, and the method treats that as a
                // request for the AddDatesInPast fallback.
                var date = args.NewValue as DateTime?;
                control.AddBlackoutDatesBeforeDate(date);
            }
        } 
        #endregion

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SiCCalendar"/>-Klasse. 
        /// </summary>
        /// <seealso cref="System.Windows.Controls.Control"/>
        public SiCCalendar()
        {
        }

        /// <summary>
        /// Initialisiert die statischen Member der <see cref="SiCCalendar"/>-Klasse.
        /// </summary>
        static SiCCalendar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCCalendar), new FrameworkPropertyMetadata(typeof(SiCCalendar)));
        }

        /// <summary>
        /// Fügt alle BlackoutDates in die Kollektion ein, die vor dem <paramref name="currentDate"/> liegen.
        /// </summary>
        /// <param name="currentDate">Aktuelles Datum.</param>
        public void AddBlackoutDatesBeforeDate(DateTime? currentDate)
        {
            // The list is cleared first, so each call replaces the blocked range instead of adding
            // to it. Ranges that callers added to BlackoutDates by hand disappear on the next
            // property change or initialization.
            BlackoutDates.Clear();
            // This blocks DateTime.MinValue through the day before the given date. For example,
            // 2024-05-10 blocks everything up to 2024-05-09, so the given date stays selectable.
            // If the date is DateTime.MinValue, AddDays(-1) throws ArgumentOutOfRangeException.
            // Calendar rejects a blackout range that holds a selected date, so the range ends
            // before the earliest selected date when that lies before the given date or today.
            DateTime? firstSelected = SelectedDates.Count > 0 ? SelectedDates.Min() : (DateTime?)null;
            if (firstSelected < (currentDate ?? DateTime.Today))
                currentDate = firstSelected;
            if (currentDate.HasValue)
                BlackoutDates.Add(new CalendarDateRange(DateTime.MinValue, currentDate.Value.AddDays(-1)));
            else
                BlackoutDates.AddDatesInPast();
        }

        #region overrides for DragBehavior

        /// <summary>
        /// Wird beim Abschluss des <see cref="MouseUp"/>-Routed-Ereignisses, welches am ersten Element im Anzeigebereich auftritt, das im Hit-Test getroffen wird, aufgerufen.
        /// </summary>
        /// <param name="e">Ereignisdaten für das angegebene Ereignis.</param>
        /// <seealso cref="System.Windows.RoutedEventArgs"/>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            // The base handler runs first, and capture is released afterwards. If the Calendar or
            // one of its CalendarItems still holds the mouse after a click, the next click
            // elsewhere is swallowed, for example when the calendar sits in a popup.
            base.OnPreviewMouseUp(e);
            // Capture is released only when the calendar itself or a CalendarItem holds it.
            // Capture held by other elements is left alone.
            if (Mouse.Captured is Calendar || Mouse.Captured is CalendarItem)
            {
                Mouse.Capture(null);
            }
        } 
        #endregion

        /// <summary>
        /// Löst das <see cref="E:System.Windows.FrameworkElement.Initialized"/>-Ereignis aus. Die Eigenschaft <see cref="P:System.Windows.Controls.Control.Template"/> wird in dieser Methode im Allgemeinen um den zugrunde liegenden <see cref="T:System.Windows.Media.Visual"/>-Baum erweitert.
        /// </summary>
        /// <param name="e">Die Ereignisdaten.</param>
        /// <remarks>Ergänzt BlackoutDates</remarks>
        protected override void OnInitialized(EventArgs e)
        {
            // The blackout range is applied here because the callback does not fire for the
            // registered default. Without this call, the default of today would never block
            // anything until the property was changed.
            base.OnInitialized(e);
            AddBlackoutDatesBeforeDate(BlackoutDate);
        }
    }
    #endregion
}
