/*
 * A WPF window that either floats freely or docks into a host area, and keeps separate size and
 * position rules for each state. While a docked panel is dragged by its header past a small
 * distance it undocks. While it moves, every registered drop element under it is flagged as a
 * dockable or non-dockable target, and a dock preview is raised. When the drag ends over a
 * matching element, DockRequested lets the host accept or refuse docking. Size work is queued on
 * the dispatcher at Background priority and guarded by flags, so bursts of changes lead to one
 * measure and one resize. The list of drop elements is static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using SiEffects;

namespace FenraNo.CustomControls
{ 
    /// <summary>
    /// Ein <c>FloatingWindow</c>, welches an ein vorgegebenes <see cref="DockPanel"/> andocken kann oder diesem übergeordnet als ein normales schwebendes Fenster angezeigt werden kann. Der Inhalt ist auf die Breite limitiert und kann vertikal beliebig sein.
    /// </summary>
    public class SiCSidePanelWindow : SiCFloatingWindow, SiIDockable
    {
        #region Fields
        /// <summary>
        /// Undock threshold, in the units of Mouse.GetPosition relative to this window. A move of
        /// (1,0) has length 1 and does not undock; a move of (1,1) has length about 1.41 and does.
        /// </summary>
        private const double _mouseDragDistanceForUndock = 1d;
        /// <summary>
        /// Used for both queued measure and resize calls. They wait behind higher-priority
        /// dispatcher work, so rapid changes are handled together.
        /// </summary>
        private const DispatcherPriority _updateSizePriority = DispatcherPriority.Background;
        /// <summary>
        /// Header press point in window coordinates. It is set only when the press is over the
        /// header and cleared by the next mouse move with the left button up. While it is null, a
        /// docked panel cannot start undocking.
        /// </summary>
        private Point? _initialMouseLocation;
        /// <summary>
        /// Raised around the SetLocation call made for a FloatingLocation change, so
        /// OnLocationChanged does not write the same point back into FloatingLocation.
        /// </summary>
        private bool _ignoreLocationChanged;
        /// <summary>
        /// Set by a user resize while docked. It suppresses the next DockableSizeChanged, and
        /// OnRenderSizeChanged resets it when it consumes it.
        /// </summary>
        private bool _ignoreSizeChanged;
        /// <summary>
        /// True from the mouse move that undocks the panel until the drag ends. While it is set,
        /// the IsDocked callback and the RemeasureChildTrigger coercion skip queueing a size
        /// update.
        /// </summary>
        private bool _isUndocking;
        /// <summary>
        /// MinHeight saved at docking time, because docking forces MinHeight to 0. It stays null
        /// until the panel has docked once.
        /// </summary>
        private double? _floatingMinHeight;
        /// <summary>
        /// Content desired size measured against the largest allowed constraints. It starts as
        /// (0,0), which GetDesiredSize treats as not yet measured.
        /// </summary>
        private Size _childDesiredMaxSize;
        /// <summary>
        /// True while a UpdateSize(true) call is waiting on the dispatcher. It prevents a second
        /// one from being queued.
        /// </summary>
        private bool _isUpdateSizeQueued;
        /// <summary>
        /// True while a UpdateMaxChildDesiredSize call is waiting on the dispatcher. It is cleared
        /// when that call runs.
        /// </summary>
        private bool _isUpdateMaxChildDesiredSizeQueued;

        /// <summary>
        /// Elements registered through IsDockAreaDropElementFor. Weak references keep the
        /// registration from holding the elements alive; collected entries fail TryGetTarget and
        /// are skipped wherever the list is read. An entry is removed only when its element's
        /// property is set back to a blank string.
        /// </summary>
        private static List<WeakReference<FrameworkElement>> _dockAreaDropElements = new List<WeakReference<FrameworkElement>>();
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.IsDocked"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty IsDockedProperty = DependencyProperty.Register("IsDocked", typeof(bool), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(false, IsDockedPropertyChanged));

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.CanDock"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty CanDockProperty = DependencyProperty.Register("CanDock", typeof(bool), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.FloatingLocation"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty FloatingLocationProperty = DependencyProperty.Register("FloatingLocation", typeof(Point?), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(null, FloatingLocationPropertyChanged));

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.DockedOffset"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty DockedOffsetProperty = DependencyProperty.Register("DockedOffset", typeof(double?), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(null, DockedOffsetPropertyChanged));

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.UserDefinedSize"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty UserDefinedSizeProperty = DependencyProperty.Register("UserDefinedSize", typeof(Size?), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(null, UserDefinedSizePropertyChanged));

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.FloatingSize"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty FloatingSizeProperty = DependencyProperty.Register("FloatingSize", typeof(Size?), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(null, FloatingSizePropertyChanged));

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.PossibleDockAreas"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty PossibleDockAreasProperty = DependencyProperty.Register("PossibleDockAreas", typeof(string), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Ein Bezeichner für die IsDockAreaDropElementFor-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty IsDockAreaDropElementForProperty = DependencyProperty.RegisterAttached("IsDockAreaDropElementFor", typeof(string), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(null, IsDockAreaDropElementForPropertyChanged));

        /// <summary>
        /// The key is private so only this class can set the flag. Styles can still read it through
        /// the public property that follows.
        /// </summary>
        private static readonly DependencyPropertyKey IsDockableSidePanelWindowOverPropertyKey = DependencyProperty.RegisterAttachedReadOnly("IsDockableSidePanelWindowOver", typeof(bool), typeof(SiCSidePanelWindow), new PropertyMetadata(false));

        /// <summary>
        /// Ein Bezeichner für die IsDockableSidePanelWindowOver-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty IsDockableSidePanelWindowOverProperty = IsDockableSidePanelWindowOverPropertyKey.DependencyProperty;

        /// <summary>
        /// Private key for the same reason as the dockable flag. This flag marks elements under a
        /// moving panel whose area name does not match.
        /// </summary>
        private static readonly DependencyPropertyKey IsNonDockableSidePanelWindowOverPropertyKey = DependencyProperty.RegisterAttachedReadOnly("IsNonDockableSidePanelWindowOver", typeof(bool), typeof(SiCSidePanelWindow), new PropertyMetadata(false));

        /// <summary>
        /// Ein Bezeichner für die IsNonDockableSidePanelWindowOver-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty IsNonDockableSidePanelWindowOverProperty = IsNonDockableSidePanelWindowOverPropertyKey.DependencyProperty;

        /// <summary>
        /// Ein Bezeichner für die <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.RemeasureChildTrigger"/>-Abhängigkeitseigenschaft.
        /// </summary>
        public static readonly DependencyProperty RemeasureChildTriggerProperty = DependencyProperty.Register("RemeasureChildTrigger", typeof(bool), typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(false, null, RemeasureChildTriggerCoerceValue));

        /// <summary>
        /// Gibt an, ob dieses <c>SidePanelwindow</c> gedockt ist oder nicht.
        /// </summary>
        [Description("Gibt an, ob dieses <c>SidePanelwindow</c> gedockt ist oder nicht.")]
        [Browsable(true)]
        [Category("Evvovik")]
        public bool IsDocked
        {
            get { return (bool)GetValue(IsDockedProperty); }
            set { SetValue(IsDockedProperty, value); }
        }

        /// <summary>
        /// On docking, the callback turns off automatic on-screen placement and left/right
        /// resizing, saves MinHeight and zeroes it, then queues a resize. Top/bottom resizing is
        /// not changed when docking. On undocking, it clears DockedOffset, re-enables all four
        /// resize edges, restores the saved MinHeight, and queues a resize unless a drag is
        /// undocking the panel. Both directions then raise DockedChanged.
        /// </summary>
        private static void IsDockedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCSidePanelWindow sidePanel = sender as SiCSidePanelWindow;
            if (sidePanel != null)
            {
                if (args.NewValue != null)
                {
                    var newValue = (bool)args.NewValue;
                    
                    // Automatic on-screen placement applies only while floating, so it is the
                    // inverse of the docked state.
                    sidePanel.SetCurrentValue(SiCFloatingWindow.IsAutomaticOnScreenPlacementEnabledProperty, !newValue);
                    
                    if (newValue)
                    {
                        sidePanel.SetCurrentValue(SiCFloatingWindow.IsLeftResizingEnabledProperty, false);
                        sidePanel.SetCurrentValue(SiCFloatingWindow.IsRightResizingEnabledProperty, false);
                        
                        // The current MinHeight must be captured before it is zeroed, or the
                        // floating value would be lost.
                        sidePanel._floatingMinHeight = sidePanel.MinHeight;
                        // Zero lets the host make the docked panel shorter than its floating
                        // minimum.
                        sidePanel.SetCurrentValue(MinHeightProperty, 0.0);
                        
                        sidePanel.EnqueueLowPriorityUpdateSize();
                    }
                    else
                    {
                        // Clearing the offset forgets the docked position, so the next dock starts
                        // without one. This also raises DockOffsetChanged through its callback.
                        sidePanel.SetCurrentValue(DockedOffsetProperty, (double?)null);
                        sidePanel.SetCurrentValue(SiCFloatingWindow.IsTopResizingEnabledProperty, true);
                        sidePanel.SetCurrentValue(SiCFloatingWindow.IsBottomResizingEnabledProperty, true);
                        sidePanel.SetCurrentValue(SiCFloatingWindow.IsLeftResizingEnabledProperty, true);
                        sidePanel.SetCurrentValue(SiCFloatingWindow.IsRightResizingEnabledProperty, true);
                        
                        // If the panel never docked, nothing was saved, and MinHeight keeps
                        // whatever value it has now.
                        if (sidePanel._floatingMinHeight.HasValue)
                        {
                            sidePanel.SetCurrentValue(MinHeightProperty, sidePanel._floatingMinHeight.Value);
                        }

                        // During a drag-undock the resize is left to OnDragMoveEnded, which queues
                        // one once the drag finishes.
                        if (!sidePanel._isUndocking)
                        {
                            sidePanel.EnqueueLowPriorityUpdateSize();
                        }
                    }

                    // This runs after all dependent properties are set, so DockedChanged handlers
                    // see the final state.
                    sidePanel.OnDockedChanged();
                }
            }
        }

        /// <summary>
        /// Bestimmt, ob das SidePanelWindow andocken kann. 
        /// </summary>
        [Category("Evvovik")]
        [Description("Bestimmt, ob das SidePanelWindow andocken kann.")]
        [Browsable(true)]
        public bool CanDock
        {
            get { return (bool) GetValue(CanDockProperty); }
            set { SetValue(CanDockProperty, value); }
        }

        /// <summary>
        /// Die Position des Fensters 
        /// </summary>
        [Browsable(true)]
        [Description("Die Position des Fensters")]
        [Category("Evvovik")]
        public Point? FloatingLocation
        {
            get { return (Point?) GetValue(FloatingLocationProperty); }
            set { SetValue(FloatingLocationProperty, value); }
        }

        /// <summary>
        /// A non-null FloatingLocation moves the window. The guard flag keeps the resulting
        /// LocationChanged from writing the point back. Setting null leaves the window where it is.
        /// </summary>
        private static void FloatingLocationPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCSidePanelWindow sidePanel = sender as SiCSidePanelWindow;
            if (sidePanel != null)
            {
                if (args.NewValue != null)
                {
                    Point? newValue = (Point?)args.NewValue;

                    if (newValue.HasValue)
                    {
                        sidePanel._ignoreLocationChanged = true;
                        sidePanel.SetLocation(newValue.Value);
                        sidePanel._ignoreLocationChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gibt mit einem Wert zwischen 0 und 1 an, an welcher Stelle/Höhe im DockPanel das SidePanel gedockt ist.
        /// </summary>
        [Category("Evvovik")]
        [Browsable(true)]
        [Description("Gibt mit einem Wert zwischen 0 und 1 an, an welcher Stelle/Höhe im DockPanel das SidePanel gedockt ist.")]
        public double? DockedOffset
        {
            get { return (double?) GetValue(DockedOffsetProperty); }
            set { SetValue(DockedOffsetProperty, value); }
        }

        /// <summary>
        /// Forwards every change to DockOffsetChanged, including the reset to null on undock.
        /// </summary>
        private static void DockedOffsetPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCSidePanelWindow sidePanel = sender as SiCSidePanelWindow;
            if (sidePanel != null)
            {
                if (sidePanel.DockOffsetChanged != null)
                {
                    sidePanel.DockOffsetChanged(sidePanel, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gibt die vom Benutzer für das Fenster eingestellte Größe an.
        /// </summary>
        [Description("Gibt die vom Benutzer für das Fenster eingestellte Größe an.")]
        [Category("Evvovik")]
        [Browsable(true)]
        public Size? UserDefinedSize
        {
            get { return (Size?)GetValue(UserDefinedSizeProperty); }
            set { SetValue(UserDefinedSizeProperty,value); }
        }

        private static void UserDefinedSizePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCSidePanelWindow sidePanel = sender as SiCSidePanelWindow;
            if (sidePanel != null)
            {
                var newValue = (Size?)args.NewValue;

                // A docked user size is applied at once; while floating it is kept for UpdateSize
                // after the panel docks. Clearing it while docked falls back to the queued
                // content-based size.
                if (newValue.HasValue && sidePanel.IsDocked)
                {
                    sidePanel.SetSize(newValue.Value);
                }
                else if (sidePanel.IsDocked)
                {
                    sidePanel.UpdateSize();
                }
            }
        }

        /// <summary>
        /// Gibt eine vorgegebene Größe für das SidePanel-Fenster an
        /// </summary>
        [Category("Evvovik")]
        [Description("Gibt eine vorgegebene Größe für das SidePanel-Fenster an")]
        [Browsable(true)]
        public Size? FloatingSize
        {
            get { return (Size?)GetValue(FloatingSizeProperty); }
            set { SetValue(FloatingSizeProperty, value); }
        }

        /// <summary>
        /// FloatingSize is applied only while floating; while docked it is just stored until
        /// UpdateSize runs after undocking. Clearing it while floating falls back to the queued
        /// content-based size.
        /// </summary>
        private static void FloatingSizePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            SiCSidePanelWindow sidePanel = sender as SiCSidePanelWindow;
            if (sidePanel != null)
            {
                var newValue = (Size?)args.NewValue;

                if (!sidePanel.IsDocked)
                {
                    if (newValue.HasValue)
                    {
                        sidePanel.SetSize(newValue.Value);
                    }
                    else
                    {
                        sidePanel.UpdateSize();
                    }
                }
            }
        }

        /// <summary>
        /// Area names separated by commas, semicolons or spaces. A drop element matches only if its
        /// IsDockAreaDropElementFor value equals one of these names exactly, so the comparison is
        /// case-sensitive.
        /// </summary>
        public string PossibleDockAreas
        {
            get { return (string)GetValue(PossibleDockAreasProperty); }
            set { SetValue(PossibleDockAreasProperty, value); }
        }

        public static string GetIsDockAreaDropElementFor(DependencyObject obj)
        {
            return (string)obj.GetValue(IsDockAreaDropElementForProperty);
        }

        /// <summary>
        /// A non-blank value registers the element as a drop target in the shared list; a blank
        /// string unregisters it.
        /// </summary>
        public static void SetIsDockAreaDropElementFor(DependencyObject obj, string value)
        {
            obj.SetValue(IsDockAreaDropElementForProperty, value);
        }

        /// <summary>
        /// Each non-blank assignment adds a new weak reference, so assigning two different names in
        /// turn leaves two entries for one element. A null value is not a string, so it does
        /// nothing. Only an empty or whitespace string removes an entry.
        /// </summary>
        private static void IsDockAreaDropElementForPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element != null)
            {
                if (args.NewValue is string)
                {
                    string newValue = (string)args.NewValue;

                    if (!string.IsNullOrWhiteSpace(newValue))
                    {
                        _dockAreaDropElements.Add(new WeakReference<FrameworkElement>(element));
                    }
                    else
                    {
                        // The entry is found by comparing live targets with the element. If none
                        // is found, reference stays null and Remove(null) leaves the list
                        // unchanged.
                        WeakReference<FrameworkElement> reference = null;

                        foreach (var wr in _dockAreaDropElements)
                        {
                            FrameworkElement elementFromWr;
                            if(wr.TryGetTarget(out elementFromWr))
                            {
                               if(elementFromWr == element)
                               {
                                    reference = wr;
                                    break;
                               }
                            }
                        }

                        _dockAreaDropElements.Remove(reference);
                    }
                }
            }
        }

        public static bool GetIsDockableSidePanelWindowOver(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsDockableSidePanelWindowOverProperty);
        }

        /// <summary>
        /// Setting goes through the private key, because the public property is read-only.
        /// </summary>
        private static void SetIsDockableSidePanelWindowOver(DependencyObject obj, bool value)
        {
            obj.SetValue(IsDockableSidePanelWindowOverPropertyKey, value);
        }

        public static bool GetIsNonDockableSidePanelWindowOver(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsNonDockableSidePanelWindowOverProperty);
        }

        /// <summary>
        /// Written only from UpdateDropElements and DockIfPossible.
        /// </summary>
        private static void SetIsNonDockableSidePanelWindowOver(DependencyObject obj, bool value)
        {
            obj.SetValue(IsNonDockableSidePanelWindowOverPropertyKey, value);
        }

        /// <summary>
        /// Bei jeder Änderung an dieser Property wird für den Inhalt erneut ein Measure() aufgerufen.
        /// </summary>
        [Description("Bei jeder Änderung an dieser Property wird für den Inhalt erneut ein Measure() aufgerufen.")]
        [Category("Evvovik")]
        [Browsable(true)]
        public bool RemeasureChildTrigger {
            get { return (bool) GetValue(RemeasureChildTriggerProperty); }
            set { SetValue(RemeasureChildTriggerProperty,value); }
        }

        /// <summary>
        /// The value is returned unchanged; coercion serves only as a hook to queue a size update.
        /// The update is skipped while a drag is undocking the panel.
        /// </summary>
        private static object RemeasureChildTriggerCoerceValue(DependencyObject sender, object baseValue)
        {
            SiCSidePanelWindow sidePanel = sender as SiCSidePanelWindow;
            if (sidePanel != null)
            {
                if (!sidePanel._isUndocking)
                {
                    sidePanel.EnqueueLowPriorityUpdateSize();
                }
            }

            return baseValue;
        }

        #endregion

        #region Events

        /// <summary>
        /// Tritt auf, wenn der Dock-Vorgang beginnen soll bzw. es soll tatsächlich angedockt werden.
        /// </summary>
        public event EventHandler<SiCEventArgs<bool>> DockRequested;

        /// <summary>
        /// Runs only if CanDock is true and a handler exists. An already docked panel is skipped
        /// unless forceEvent is set. Handlers get Data = true and may set it to false to refuse;
        /// IsDocked then takes Data. If two handlers write Data, the last write wins. For example,
        /// a handler that sets false while the panel is floating leaves IsDocked false, so no
        /// change fires.
        /// </summary>
        private void OnDockRequested(bool forceEvent = false)
        {
            if (CanDock)
            {
                if (DockRequested != null)
                {
                    if (!IsDocked || forceEvent)
                    {
                        SiCEventArgs<bool> eventArgs = new SiCEventArgs<bool>(true);
                        DockRequested(this, eventArgs);

                        IsDocked = eventArgs.Data;
                    }
                }
            }
        }

        /// <summary>
        /// Tritt auf, wenn der Dockvorang starten soll/aktiv ist.
        /// </summary>
        public event EventHandler<bool> DockPreviewRequested;

        /// <summary>
        /// Raised only while the panel is floating and moving. It is raised on each location change
        /// during a move, with false when no matching element is under the window, so handlers can
        /// hide a shown preview.
        /// </summary>
        private void OnDockPreviewRequested(bool isPreviewActive)
        {
            if (CanDock)
            {
                if (DockPreviewRequested != null)
                {
                    if (!IsDocked)
                    {
                        if (IsMoving)
                        {
                            DockPreviewRequested(this, isPreviewActive);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tritt auf, wenn die Eigenschaft <c>IsDocked</c> geändert wurde.
        /// </summary>
        public event EventHandler DockedChanged;

        /// <summary>
        /// Handlers receive null event args, not EventArgs.Empty.
        /// </summary>
        private void OnDockedChanged()
        {
            if (DockedChanged != null)
            {
                DockedChanged(this, null);
            }
        }

        /// <summary>
        /// Tritt auf, wenn der Wert der Eigenschaft <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.DockedOffset"/> geändert wird.
        /// </summary>
        public event EventHandler DockOffsetChanged;

        /// <summary>
        /// Tritt auf, wenn sich die Größe dieses <c>SidePanelwindow</c> geändert hat.
        /// </summary>
        public event EventHandler DockableSizeChanged;

        protected virtual void OnDockableSizeChanged()
        {
            if (DockableSizeChanged != null)
            {
                DockableSizeChanged(this, EventArgs.Empty);
            } 
        }

        /// <summary>
        /// Tritt auf, wenn sich die gewünschte Größe dieses <c>SidePanelwindow</c> geändert hat.
        /// </summary>
        public event EventHandler DockableDesiredSizeChanged;

        /// <summary>
        /// Raised from UpdateMaxChildDesiredSize only when the measured content size actually
        /// changes.
        /// </summary>
        protected virtual void OnDockableDesiredSizeChanged()
        {
            if (DockableDesiredSizeChanged != null)
            {
                DockableDesiredSizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Tritt auf, wenn die Eigenschaft <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.UserDefinedSize"/> geändert wird.
        /// </summary>
        public event EventHandler<SiCEventArgs<Rect>> UserDefinedSizeChanged;

        /// <summary>
        /// Lets handlers replace the bounds of a docked user resize. Without a handler the bounds
        /// come back unchanged.
        /// </summary>
        private Rect OnUserDefinedSizeChanged(Rect newBounds)
        {
            Rect eventNewBounds = newBounds;

            if (UserDefinedSizeChanged != null)
            {
                SiCEventArgs<Rect> eventArgs = new SiCEventArgs<Rect>(newBounds);
                UserDefinedSizeChanged(this, eventArgs);

                eventNewBounds = eventArgs.Data;
            }

            return eventNewBounds;
        }

        #endregion

        #region .ctor
        /// <summary>
        /// Points the default style key at this type, so the theme style registered for
        /// SiCSidePanelWindow is used instead of the base window style.
        /// </summary>
        static SiCSidePanelWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCSidePanelWindow), new FrameworkPropertyMetadata(typeof(SiCSidePanelWindow)));
        }

        /// <summary>
        /// Loaded is where a panel that starts docked asks its host to place it.
        /// </summary>
        public SiCSidePanelWindow()
        {
            this.Loaded += SiCSidePanelWindow_Loaded;
        }

        #endregion

        /// <summary>
        /// Setzt die Breite und Höhe des Fensters. Wird sich bspw. aber für das Andocken, im Gegensatz zu <c>Width</c> und <c>Height</c>, gemerkt.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void SetSize(double? width, double? height)
        {
            if (width.HasValue)
            {
                // Null, infinite and NaN widths are ignored, as is a width equal to ActualWidth.
                // For example, SetSize(300, null) with ActualWidth 300 keeps the current Width
                // setting; with ActualWidth 280 it sets Width to 300.
                if (!width.Value.Equals(ActualWidth) && !double.IsInfinity(width.Value) && !double.IsNaN(width.Value))
                {
                    Width = width.Value;
                }
            }

            if (height.HasValue)
            {
                if (!height.Value.Equals(ActualHeight) && !double.IsInfinity(height.Value) && !double.IsNaN(height.Value))
                {
                    Height = height.Value;
                }
            }
        }

        /// <summary>
        /// Setzt die Breite und Höhe des Fensters. Wird sich bspw. aber für das Andocken, im Gegensatz zu <c>Width</c> und <c>Height</c>, gemerkt.
        /// </summary>
        /// <param name="s"></param>
        public void SetSize(Size s)
        {
            // Size.Empty has negative-infinity dimensions, so passing it changes nothing.
            SetSize(s.Width, s.Height);
        }

        public void SetLocation(double? x, double? y)
        {
            if (x.HasValue)
            {
                // Unlike SetSize, this compares against Left and Top rather than an actual value.
                if (!double.IsInfinity(x.Value) && !double.IsNaN(x.Value) && !x.Equals(Left))
                {
                    Left = x.Value;
                }
            }

            if (y.HasValue)
            {
                if (!double.IsInfinity(y.Value) && !double.IsNaN(y.Value) && !y.Equals(Top))
                {
                    Top = y.Value;
                }
            }
        }

        public void SetLocation(Point p)
        {
            SetLocation(p.X, p.Y);
        }

        /// <summary>
        /// Location is applied before size.
        /// </summary>
        public void SetBounds(Rect r)
        {
            SetLocation(r.Location.X, r.Location.Y);
            SetSize(r.Size.Width, r.Size.Height);
        }

        /// <summary>
        /// Returns Rect.Empty while hidden. Rect.Contains returns false for an empty rect, so a
        /// hidden floating panel never counts as over its owner.
        /// </summary>
        public Rect GetBounds()
        {
            Rect r = Rect.Empty;
            
            if (IsVisible)
            {
                r = new Rect(Left, Top, ActualWidth,ActualHeight);
            }

            return r;
        }

        /// <summary>
        /// Erzwingt ein <c>UpdateSize()</c> im Queue der Anwendung. 
        /// <para>Wird implizit auch normalerweise aufgerufen bei Änderungen am Inhalt oder wenn <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.IsDocked"/> ge&lt;ndert wird.</para>
        /// <para>Achtung: beim Ändern der Property <see cref="P:FenraNo.CustomControls.SiCSidePanelWindow.RemeasureChildTrigger"/> wird häufig die Größe angepasst, was oft zu Performance-Problemen führt.</para>
        /// </summary>
        public void UpdateSize()
        {
            // Only queues the work; UpdateSize(true) runs later on the dispatcher.
            EnqueueLowPriorityUpdateSize();
        }

        public Size GetDesiredSize()
        {
            // The first request measures the content at once: the field starts as (0,0), not
            // Empty. Later requests return the cached value, which OnChildDesiredSizeChanged
            // keeps current.
            if (_childDesiredMaxSize.IsEmpty || _childDesiredMaxSize.Equals(default(Size)))
            {
                UpdateMaxChildDesiredSize();
            }

            return _childDesiredMaxSize;
        }

        #region overrides

        protected override bool OnDragMoveBegin()
        {
            base.OnDragMoveBegin();

            // The base result is discarded. A docked panel returns false, because it leaves the
            // dock through OnPreviewMouseMove instead.
            return !IsDocked;
        }

        /// <summary>
        /// Docking is attempted first, while the drag state still reflects the move. The undock
        /// flag is then cleared, and a resize is queued last to apply the size deferred during the
        /// drag.
        /// </summary>
        protected override void OnDragMoveEnded()
        {
            DockIfPossible();

            if (_isUndocking)
            {
                _isUndocking = false;
            }

            base.OnDragMoveEnded();

            EnqueueLowPriorityUpdateSize();
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            if (IsMouseOverHeader)
            {
                // Recorded only for header presses, so presses on the content never undock the
                // panel.
                _initialMouseLocation = Mouse.GetPosition(this);
            }
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (IsDocked)
                {
                    if (_initialMouseLocation.HasValue)
                    {
                        // Both points are in this window's coordinates. The Euclidean distance
                        // must exceed the threshold before undocking starts.
                        if (Point.Subtract(e.GetPosition(this), _initialMouseLocation.Value).Length > _mouseDragDistanceForUndock) // erst ab einer Mausbewegung ->
                        {
                            _isUndocking = true;
                            // SetCurrentValue changes the value without replacing a binding on
                            // IsDocked. The flag set above makes the IsDocked callback skip its
                            // resize.
                            this.SetCurrentValue(IsDockedProperty, false);
                        }
                    }
                }
            }
            else
            {
                // A move with the button released ends any pending header press.
                if (_initialMouseLocation.HasValue)
                {
                    _initialMouseLocation = null;
                }
            }
        }

        /// <summary>
        /// While docked, the next size change is marked for suppression, handlers may adjust the
        /// bounds, and the adjusted size becomes UserDefinedSize, whose callback applies it. While
        /// floating, the requested size becomes FloatingSize, whose callback applies it. The docked
        /// path returns the handler's bounds, not the base result.
        /// </summary>
        protected override Rect OnUserResize(Rect newBounds)
        {
            Rect r = base.OnUserResize(newBounds);

            if (IsDocked)
            {
                _ignoreSizeChanged = true;

                r = OnUserDefinedSizeChanged(newBounds);

                SetCurrentValue(UserDefinedSizeProperty, r.Size);
            }
            else
            {
                SetCurrentValue(FloatingSizeProperty, newBounds.Size);
            }

            return r;
        }

        /// <summary>
        /// Only the stored size of the current mode is cleared; the other mode's size survives. The
        /// queued update then falls back to content sizing.
        /// </summary>
        protected override void OnUserSizeReset()
        {
            base.OnUserSizeReset();

            if (IsDocked)
            {
                SetCurrentValue(UserDefinedSizeProperty, null);
            }
            else
            {
                SetCurrentValue(FloatingSizeProperty, null);
            }

            UpdateSize();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // A real size change raises DockableSizeChanged, except one change that directly
            // follows a docked user resize.
            if (!sizeInfo.NewSize.Equals(sizeInfo.PreviousSize))
            {
                if (!_ignoreSizeChanged)
                {
                    OnDockableSizeChanged();
                }
                else
                {
                    _ignoreSizeChanged = false;
                }
            }
        }

        /// <summary>
        /// FloatingLocation follows every move, docked or not, unless the move came from
        /// FloatingLocation itself. Drop element flags are refreshed on every move.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            if (!_ignoreLocationChanged)
            {
                this.SetCurrentValue(FloatingLocationProperty, new Point(Left, Top));
            }

            UpdateDropElements();
        }

        protected override void OnChildDesiredSizeChanged(UIElement child)
        {
            // Hidden children are ignored. Visible changes queue at most one
            // UpdateMaxChildDesiredSize at a time.
            if (child.IsVisible)
            {
                base.OnChildDesiredSizeChanged(child);
               
                if (!_isUpdateMaxChildDesiredSizeQueued) // Queuing notwendig, um bei schnell aufeinanderfolgenden Änderungen das SizeToContent-Zeugs nicht zu häufig aufzurufen (ansonsten auch das Event OnDockableDesiredSizeChanged, etc.)
                {
                    Dispatcher.BeginInvoke(_updateSizePriority, new Action(UpdateMaxChildDesiredSize));
                    _isUpdateMaxChildDesiredSizeQueued = true;
                }
            }
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // New content can change the desired size, so a resize is queued.
            EnqueueLowPriorityUpdateSize();
        }

        protected override void UpdateIsOverOwnerWindow()
        {
            if (Owner != null)
            {
                // A docked panel always counts as over its owner. A floating one counts only when
                // its whole bounds lie inside the owner's bounds.
                SetIsOverOwnerWindow(this, IsDocked || SiCWindowService.GetBounds(Owner).Contains(GetBounds()));
            }
        }

        #endregion


        /// <summary>
        /// Lazy iterator: the list is read and each element is tested while DockIfPossible loops
        /// over it.
        /// </summary>
        private IEnumerable<FrameworkElement> GetDropElementsUnderThisWindow()
        {
            FrameworkElement element;
            foreach (var wr in _dockAreaDropElements)
            {
                if (wr.TryGetTarget(out element) && IsElementUnderThisWindow(element))
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Returns false when PossibleDockAreas is blank. For example, "Left; Right" splits into
        /// {"Left","Right"}; an element tagged "Right" matches, but "right" does not.
        /// </summary>
        private bool IsMatchingDropElement(FrameworkElement dropElement)
        {
            bool isMatching = false;

            IEnumerable<string> possibleDockAreas = GetPossibleDockAreas();
            if (possibleDockAreas != null && possibleDockAreas.Any())
            {
                string dockArea = GetIsDockAreaDropElementFor(dropElement);

                if (possibleDockAreas.Contains(dockArea))
                {
                    isMatching = true;
                }
            }

            return isMatching;
        }

        /// <summary>
        /// Returns an empty list rather than null, so callers can call Any on it directly.
        /// </summary>
        private IEnumerable<string> GetPossibleDockAreas()
        {
            IEnumerable<string> possibleDockAreas = new List<string>();

            if (!string.IsNullOrWhiteSpace(PossibleDockAreas))
            {
                possibleDockAreas = PossibleDockAreas.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            }

            return possibleDockAreas;
        }

        /// <summary>
        /// For each live element: if the window is moving and overlaps it, exactly one of the two
        /// flags is set, depending on the match; otherwise both are cleared. The preview is active
        /// if any overlapped element matches. For example, with PossibleDockAreas "B" over elements
        /// tagged "A" and "B", "A" gets NonDockable, "B" gets Dockable, and the preview is true.
        /// </summary>
        private void UpdateDropElements()
        {          
            bool dockPreviewStatus = false;

            FrameworkElement element;
           
            foreach (var wr in _dockAreaDropElements)
            {
                if (wr.TryGetTarget(out element))
                {
                    if (IsElementUnderThisWindow(element) && IsMoving)
                    {
                        bool isMatching = IsMatchingDropElement(element);

                        SetIsDockableSidePanelWindowOver(element, isMatching); // IsDockableSidePanelWindowOver aktiv?/null

                        SetIsNonDockableSidePanelWindowOver(element, !isMatching); // IsNonDockableSidePanelWindowOver aktiv? / null

                        if (!dockPreviewStatus) // falls false, prüfen, ob Preview aktiviert ist
                        {
                            if (isMatching)
                            {
                                dockPreviewStatus = isMatching; // falls wahr, bleibt der Wert bis update erhalten, ansonsten überschreiben
                            }
                        }
                    }
                    else // inaktiv setzen
                    {
                        SetIsDockableSidePanelWindowOver(element, false);
                        SetIsNonDockableSidePanelWindowOver(element, false);
                    }
                }
            }

            // Called even when nothing overlaps. OnDockPreviewRequested itself ignores calls made
            // while the panel is not moving.
            OnDockPreviewRequested(dockPreviewStatus);
        }

        private bool IsElementUnderThisWindow(FrameworkElement element)
        {
            // PointToScreen returns device pixels; dividing by the system DPI factors puts the
            // point in the same units as Bounds. At a factor of 1.5, the screen point (300,150)
            // becomes (200,100).
            Point elementLocation = element.PointToScreen(new Point(0.0, 0.0));
            elementLocation.X = elementLocation.X / SiCEffectsHelper.SystemDpiFactors.X;
            elementLocation.Y = elementLocation.Y / SiCEffectsHelper.SystemDpiFactors.Y;
            Size elementSize = new Size(element.ActualWidth, element.ActualHeight);
            Rect elementBounds = new Rect(elementLocation, elementSize);

            Rect thisBounds = Bounds;

            // A window with zero width or height never counts as over an element.
            return (thisBounds.Width > 0) && (thisBounds.Height > 0) && elementBounds.IntersectsWith(thisBounds);
        }

        private void DockIfPossible()
        {
            // Docking happens only after the mouse button is released.
            if(Mouse.LeftButton == MouseButtonState.Released)
            {
                IEnumerable<FrameworkElement> dropElements = GetDropElementsUnderThisWindow();

                if (dropElements != null)
                {
                    foreach (var element in dropElements)
                    {
                        bool isMatchingDropElement = IsMatchingDropElement(element);

                        if (isMatchingDropElement)
                        {
                            // With several matching elements, the first call docks. Later calls
                            // are skipped because IsDocked is already true, unless a handler
                            // refused.
                            OnDockRequested();

                            // The flag is cleared at once, because no later move will reset it.
                            SetIsDockableSidePanelWindowOver(element, false);
                        }
                        else
                        {
                            SetIsNonDockableSidePanelWindowOver(element, false);
                        }
                    }
                }
            }
        }

        private void UpdateMaxChildDesiredSize()
        {
            // Measuring needs content and a DataContext. Either way the queued flag is cleared, so
            // a later change queues a new measure.
            if (VisualChildrenCount > 0 && DataContext != null)
            {
                UIElement content = GetVisualChild(0) as UIElement;

                if (content != null)
                {
                    if (content.IsVisible)
                    {
                        // Each axis uses the larger of its min and max, so the cache holds the
                        // largest size the content wants. MaxWidth defaults to infinity, which
                        // measures without a width limit; MinWidth 200 with MaxWidth 400 gives
                        // 400.
                        content.Measure(new Size(Math.Max(MinWidth, MaxWidth), Math.Max(MinHeight, MaxHeight)));
                        
                        // Only a real change queues a resize and raises
                        // DockableDesiredSizeChanged, which avoids repeated events.
                        if (!_childDesiredMaxSize.Equals(content.DesiredSize))
                        {
                            _childDesiredMaxSize = content.DesiredSize;
                            EnqueueLowPriorityUpdateSize();

                            OnDockableDesiredSizeChanged();
                        }
                    }
                }
            }

            if (_isUpdateMaxChildDesiredSizeQueued)
            {
                _isUpdateMaxChildDesiredSizeQueued = false;
            }
        }

        private void UpdateSize(bool isAfterIdle)
        {
            // Skipped while there is no DataContext or while a drag is running. The queued flag is
            // cleared either way, so a later request, such as the one after a drag, queues again.
            if (DataContext != null && !IsInDragMove)
            {
                // Priority: a stored size for the current mode wins; otherwise the window sizes to
                // its content.
                if (IsDocked && UserDefinedSize.HasValue)
                {
                    SetSize(UserDefinedSize.Value);
                }
                else if (!IsDocked && FloatingSize.HasValue)
                {
                    SetSize(FloatingSize.Value);
                }
                else
                {
                    ResizeToContent(); // Größe anpassen, wenn kein spezieller Wert gesetzt wurde. Für das Andocken dienen weiterhin UserDefinedSize (diese wird nicht häufig benutzt, daher ohne die Queue aufrufen) bzw. FloatingSize (für das "Mitditziehende" Aussehen im Float-Mode).
                }
            }

            // Only the dispatcher-queued call owns the queued flag and clears it.
            if (isAfterIdle)
            {
                _isUpdateSizeQueued = false;
            }
        }

        private void EnqueueLowPriorityUpdateSize()
        {
            // At most one call is pending. During a drag nothing is queued and the request is
            // dropped, so callers must ask again afterward, as OnDragMoveEnded does.
            if (!_isUpdateSizeQueued && !IsInDragMove)
            {
                Dispatcher.BeginInvoke(_updateSizePriority, new Action(() => UpdateSize(true)));
                _isUpdateSizeQueued = true;
            }
        }

        #region Event Handler

        private void SiCSidePanelWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsDocked)
            {
                // forceEvent makes the already docked panel send DockRequested, so the host can
                // place it. The handler's answer then overwrites IsDocked.
                OnDockRequested(true);
            }
        }
        
        #endregion

        #region Explicit Member Implementations

        /// <summary>
        /// Explicit SiIDockable members forward to the Window's own LocationChanged and Closed
        /// events and to Close.
        /// </summary>
        event EventHandler SiIDockable.LocationChanged
        {
            add { this.LocationChanged += value; }
            remove { this.LocationChanged -= value; }
        }

        event EventHandler SiIDockable.Closed
        {
            add { this.Closed += value; }
            remove { this.Closed -= value; }
        }

        void SiIDockable.Close()
        {
            Close();
        }

        #endregion
    }
}
