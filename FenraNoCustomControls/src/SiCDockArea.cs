/*
 * Keeps the docked SiIDockable panels stacked top to bottom inside this control's screen
 * rectangle, and shows a preview band while a panel is dragged over it. AddDockable hooks each
 * panel's events. Those events, the main window's move and resize, and this control's own size
 * changes all lead to ArrangeDockedDockables. That method sizes the docked panels, places each one
 * by its DockedOffset or by stacking, and then pushes overlapping panels apart. DockedOffset
 * stores a panel's top as a fraction of ActualHeight, so a placement keeps its proportion when the
 * area is resized. While the control writes panel bounds, _ignoreBoundsChanged is set so the panel
 * handlers skip those writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SiEffects;

namespace FenraNo.CustomControls
{
    ///////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Zeichnet eine Docking-Area.
    /// </summary>
    ///
    public class SiCDockArea : Control
    {
        #region Dependency Properties

        /// <summary>
        /// Die Mindestbreite/-höhe, die jedem gedockten Element zugesprochen wird.
        /// </summary>
        public static readonly DependencyProperty MinReservedAreaProperty =
            DependencyProperty.Register("MinReservedArea", typeof(double), typeof(SiCDockArea),
                                        new FrameworkPropertyMetadata(5.0, null,
                                                                      MinReservedAreaCoerceValue));

        /// <summary>
        /// Coerces negative values to 0, so a MinReservedArea of -3 becomes 0. The value is used as
        /// a height floor in both the layout code and the user-resize code.
        /// </summary>
        private static object MinReservedAreaCoerceValue(DependencyObject sender, object baseValue)
        {
            return Math.Max((double)baseValue, 0);
        }

        /// <summary>
        /// Gibt an, ob ein Dock-Preview aktiv ist oder nicht.
        /// </summary>
        public static readonly DependencyProperty IsDockPreviewActiveProperty =
            DependencyProperty.Register("IsDockPreviewActive", typeof(bool), typeof(SiCDockArea),
                                        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Die Position des Dock-Preiviews innerhalb des DockArea
        /// </summary>
        public static readonly DependencyProperty DockPreviewPositionProperty =
            DependencyProperty.Register("DockPreviewPosition", typeof(double), typeof(SiCDockArea),
                                        new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Die Höhe des DockPreview innerhalb des DockArea
        /// </summary>
        public static readonly DependencyProperty DockPreviewHeightProperty =
            DependencyProperty.Register("DockPreviewHeight", typeof(double), typeof(SiCDockArea),
                                        new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Gibt die Mindesthöhe des Dock-Preview an, bei der ein Rahmen dargestellt wird.
        /// </summary>
        public static readonly DependencyProperty MinPreviewFrameHeightProperty =
            DependencyProperty.Register("MinPreviewFrameHeight", typeof(double), typeof(SiCDockArea),
                                        new FrameworkPropertyMetadata(16.0));

        /// <summary>
        /// Gibt an, ob statt des Rahmens für die Dockvorschau eine Linie angezeigt werden soll, da der Platz für den Rahmen nicht ausreicht.
        /// </summary>
        public static readonly DependencyProperty ShowPreviewLineProperty =
            DependencyProperty.Register("ShowPreviewLine", typeof(bool), typeof(SiCDockArea),
                                        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gibt an, ob Andocken nur an bestimmten Bereichen des DockArea möglich ist (<c>false</c>), oder im ganzen DockArea (<c>true</c>).
        /// </summary>
        public static readonly DependencyProperty CanDockOverrideProperty =
            DependencyProperty.Register("CanDockOverride", typeof(bool), typeof(SiCDockArea),
                                        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gibt die Mindestbreite/-höhe an, die jedem gedockten Element zugesprochen wird.
        /// </summary>
        [Description("Gibt die Mindestbreite/-höhe an, die jedem gedockten Element zugesprochen wird.")]
        [Browsable(true)]
        [Category("Evvovik")]
        public double MinReservedArea
        {
            get { return (double)GetValue(MinReservedAreaProperty); }
            set { SetValue(MinReservedAreaProperty, value); }
        }

        /// <summary>
        /// Gibt an, ob ein Dock-Preview aktiv ist oder nicht.
        /// </summary>
        [Description("Gibt an, ob ein Dock-Preview aktiv ist oder nicht.")]
        [Browsable(true)]
        [Category("Evvovik")]
        public bool IsDockPreviewActive
        {
            get { return (bool)GetValue(IsDockPreviewActiveProperty); }
            set { SetValue(IsDockPreviewActiveProperty, value); }
        }

        /// <summary>
        /// Die Position des Dock-Preiviews innerhalb des DockArea
        /// </summary>
        [Description("Gibt die Position des Dock-Preiviews innerhalb des DockArea an")]
        [Browsable(true)]
        [Category("Evvovik")]
        public double DockPreviewPosition
        {
            get { return (double)GetValue(DockPreviewPositionProperty); }
            set { SetValue(DockPreviewPositionProperty, value); }
        }

        /// <summary>
        /// Die Höhe des DockPreview innerhalb des DockArea
        /// </summary>
        [Description("Gibt die Höhe des DockPreview innerhalb des DockArea an")]
        [Browsable(true)]
        [Category("Evvovik")]
        public double DockPreviewHeight
        {
            get { return (double)GetValue(DockPreviewHeightProperty); }
            set { SetValue(DockPreviewHeightProperty, value); }
        }

        /// <summary>
        /// Gibt die Mindesthöhe des Dock-Preview an, bei der ein Rahmen dargestellt wird.
        /// </summary>
        [Description("Gibt die Mindesthöhe des Dock-Preview an, bei der ein Rahmen dargestellt wird.")]
        [Browsable(true)]
        [Category("Evvovik")]
        public double MinPreviewFrameHeight
        {
            get { return (double)GetValue(MinPreviewFrameHeightProperty); }
            set { SetValue(MinPreviewFrameHeightProperty, value); }
        }

        /// <summary>
        /// Gibt an, ob statt des Rahmens für die Dockvorschau eine Linie angezeigt werden soll, da der Platz für den Rahmen nicht ausreicht.
        /// </summary>
        [Description("Gibt an, ob statt des Rahmens für die Dockvorschau eine Linie angezeigt werden soll, da der Platz für den Rahmen nicht ausreicht.")]
        [Browsable(true)]
        [Category("Evvovik")]
        public bool ShowPreviewLine
        {
            get { return (bool)GetValue(ShowPreviewLineProperty); }
            set { SetValue(ShowPreviewLineProperty, value); }
        }

        /// <summary>
        /// Gibt an, ob Andocken nur an bestimmten Bereichen des DockArea möglich ist (<c>false</c>), oder im ganzen DockArea (<c>true</c>).
        /// </summary>
        [Description("Gibt an, ob Andocken nur an bestimmten Bereichen des DockArea möglich ist (<c>false</c>), oder im ganzen DockArea (<c>true</c>).")]
        [Browsable(true)]
        [Category("Evvovik")]
        public bool CanDockOverride
        {
            get { return (bool)GetValue(CanDockOverrideProperty); }
            set { SetValue(CanDockOverrideProperty, value); }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Statischer Konstruktor, setzt den Standard-Stilschlüssel.
        /// </summary>
        static SiCDockArea()
        {
            // Points the default style key at this type, so the control's template comes from the
            // theme style keyed by SiCDockArea rather than from the one for Control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCDockArea), new FrameworkPropertyMetadata(typeof(SiCDockArea)));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Erstellt eine neue Instanz des <see cref="SiCDockArea"/>
        /// </summary>
        public SiCDockArea()
        {
            // _dockedDockables is a deferred LINQ query over _dockables. Every enumeration
            // re-reads the list and each panel's IsDocked, and yields the docked panels in the
            // list's current order.
            _dockedDockables = _dockables.Where(dockable => dockable.IsDocked);
            // The main window's move and resize hooks are attached on Loaded and detached on
            // Unloaded, so they exist only while the control is loaded.
            Loaded += SiCDockArea_Loaded;
            Unloaded += SiCDockArea_Unloaded;
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Holds every registered panel, docked or not. ArrangeDockedDockables, ShowPreview and the
        /// user-resize handler each sort it in place by top Y.
        /// </summary>
        private List<SiIDockable> _dockables = new List<SiIDockable>();
        private IEnumerable<SiIDockable> _dockedDockables;
        /// <summary>
        /// The area's screen location at the last arrangement. A translate-only arrangement shifts
        /// the panels by the difference between this point and the current location.
        /// </summary>
        private Point _lastLocation;
        /// <summary>
        /// Set while this control writes panel bounds, so the location, size and offset handlers
        /// skip those changes instead of starting another layout.
        /// </summary>
        private bool _ignoreBoundsChanged;
        /// <summary>
        /// Set while the user-resize handler adjusts the neighbour below the resized panel, so that
        /// the same handlers skip the neighbour's changes.
        /// </summary>
        private bool _ignoreChangesForUserResize;
        private SiIDockable _lastDocked;

        #endregion

        #region public methods

        /// <summary>
        /// Fügt ein neues Dockable hinzu
        /// </summary>
        /// <param name="newDockable">Das neue <see cref="SiIDockable"/></param>
        public void AddDockable(SiIDockable newDockable)
        {
            // A null argument throws at once, before any event is hooked or the list changes.
            if (newDockable == null) throw new ArgumentNullException("newDockable");

            RegisterDockableEvents(newDockable);

            if (newDockable.IsDocked)
            {
                _lastDocked = newDockable;
            }

            // The list does not check for duplicates, so adding the same panel twice lists it
            // twice.
            _dockables.Add(newDockable);

            _dockedDockables = _dockables.Where(dockable => dockable.IsDocked);
            // A full arrangement runs even when the new panel is not docked, because the docked
            // panels are re-sorted and re-sized against the current area height.
            ArrangeDockedDockables();
            _lastDocked = null;
        }

        /// <summary>
        /// Entfernt das angegebene Dockable, falls es sich im Dock Area befindet.
        /// </summary>
        /// <param name="removedDockable">Das zu entfernende <see cref="SiIDockable"/></param>
        private void RemoveDockable(SiIDockable removedDockable)
        {
            // A null argument is ignored.
            if (removedDockable != null)
            {
                UnregisterDockableEvents(removedDockable);

                _dockables.Remove(removedDockable);

                _dockedDockables = _dockables.Where(dockable => dockable.IsDocked);

                // Only removing a docked panel frees room, so only then are the remaining panels
                // resized and rearranged.
                if (removedDockable.IsDocked)
                {
                    // UpdateSize runs on the remaining docked panels first, so the arrangement
                    // reads their sizes after that call.
                    RefreshDockedDockablesSize();
                    ArrangeDockedDockables();

                    var dockBounds = GetDockAreaScreenBounds();
                    if (!dockBounds.IsEmpty)
                    {
                        // Each remaining panel's DockedOffset is re-derived from where the
                        // arrangement left it, as its top minus the area top, divided by
                        // ActualHeight. A panel at Y 250 in an area at Y 100 that is 600 high gets
                        // 0.25.
                        foreach (var dockable in _dockedDockables)
                        {
                            dockable.DockedOffset = (dockable.GetBounds().Y - dockBounds.Y) / ActualHeight;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registriert die notwendigen Events für die Dockable-Integration
        /// </summary>
        /// <param name="newDockable">Das Dockable, für das die Events registriert werden sollen.</param>
        private void RegisterDockableEvents(SiIDockable newDockable)
        {
            newDockable.DockRequested += Dockable_DockRequested;
            newDockable.DockPreviewRequested += Dockable_DockPreviewRequested;
            newDockable.DockableSizeChanged += Dockable_SizeChanged;
            newDockable.DockableDesiredSizeChanged += Dockable_DesiredSizeChanged;
            newDockable.LocationChanged += Dockable_LocationChanged;
            newDockable.UserDefinedSizeChanged += Dockable_UserDefinedSizeChanged;
            newDockable.DockOffsetChanged += Dockable_DockOffsetChanged;
            newDockable.DockedChanged += Dockable_DockedChanged;
            newDockable.Closed += Dockable_Closed;
        }

        /// <summary>
        /// Hebt die registrierung von Events eines <see cref="SiIDockable"/> auf
        /// </summary>
        /// <param name="removedDockable">Das <see cref="SiIDockable"/>, dessen Events deregistriert werden sollen.</param>
        private void UnregisterDockableEvents(SiIDockable removedDockable)
        {
            removedDockable.DockRequested -= Dockable_DockRequested;
            removedDockable.DockPreviewRequested -= Dockable_DockPreviewRequested;
            removedDockable.DockableSizeChanged -= Dockable_SizeChanged;
            removedDockable.DockableDesiredSizeChanged -= Dockable_DesiredSizeChanged;
            removedDockable.LocationChanged -= Dockable_LocationChanged;
            removedDockable.UserDefinedSizeChanged -= Dockable_UserDefinedSizeChanged;
            removedDockable.DockOffsetChanged -= Dockable_DockOffsetChanged;
            removedDockable.DockedChanged -= Dockable_DockedChanged;
            removedDockable.Closed -= Dockable_Closed;
        }

        #endregion

        #region Core methods



        /// <summary>
        /// Berechnet und setzt die aktuelle Größe und Anordnung der gedockten Elemente
        /// </summary>
        /// <param name="sizeChanged">Gibt an ob die Größe der <see cref="SiCDockArea"/> sich verändert hat.</param>
        private void ArrangeDockedDockables(bool sizeChanged = true)
        {
            // With sizeChanged true, heights and positions are recomputed. With false, the docked
            // panels are only translated by how far the area has moved on screen. Nothing at all
            // happens while the area has no screen bounds.
            var screenBounds = GetDockAreaScreenBounds();
            if (!screenBounds.IsEmpty)
            {
                // When _lastLocation is (0,0), it first takes the current location, so a
                // translate-only call in that state moves nothing.
                if (_lastLocation.X.Equals(0.0))
                {
                    if (_lastLocation.Y.Equals(0.0))
                    {
                        _lastLocation = screenBounds.Location;
                    }
                }
                // Sorting by top Y makes the deferred _dockedDockables query yield the docked
                // panels top to bottom, which the stacking and overlap passes depend on. List.Sort
                // is not stable, so panels with equal Y can change places.
                _dockables.Sort(YPositionComparison);

                if (_dockedDockables.Count() > 0)
                {
                    if (sizeChanged)
                    {
                        // This caps the number of sweeps of the overlap pass below; exceeding it
                        // throws.
                        const int maxNeededIterations = 100;
                        // A rounding of 0 decimals makes every Math.Round in the layout snap to
                        // whole units.
                        const int rounding = 0;

                        #region Preprocessing

                        // Panels with a UserDefinedSize keep that height, possibly scaled. All
                        // other panels start as candidates to be squeezed. Both sets are deferred
                        // queries and are evaluated again on each use.
                        var dockablesWithUserHeight = _dockedDockables.Where(dockable => dockable.UserDefinedSize.HasValue);
                        var minimalHeightDockables = _dockedDockables.Where(dockable => !dockable.UserDefinedSize.HasValue);
                        IEnumerable<SiIDockable> automaticAssignedHeightDockables = Enumerable.Empty<SiIDockable>();
                        var userDefinedHeightSum = dockablesWithUserHeight.Select(dockable => Math.Round(dockable.UserDefinedSize.Value.Height, rounding)).Sum();
                        double scaleFactor = 1;
                        double desiredHeightSum = 0;
                        double stackedHeight = 0;
                        // freeArea is the height left after the user-defined heights and the
                        // desired heights of all other panels. An area 600 high with user heights
                        // 150 and 100 and desired heights 100 and 400 leaves 600 - 250 - 500 =
                        // -150. A negative value means the automatically sized panels must share
                        // what is left.
                        double freeArea = Math.Round(ActualHeight - userDefinedHeightSum - minimalHeightDockables.Select(dockable => Math.Round(dockable.GetDesiredSize().Height, rounding)).Sum(), rounding);

                        var prevCount = 0;
                        var allowedSize = RenderSize;

                        var dockedDockableBounds = new Dictionary<SiIDockable, Rect>();
                        #endregion

                        // The loop splits the remaining height evenly among the squeezed panels.
                        // Any panel whose desired height fits under that share moves into the
                        // automatically sized set, and the loop repeats while that set grows. With
                        // the figures above, the first share is (600 - 250) / 2 = 175, so the 100
                        // panel leaves the squeezed set. The second share is (600 - 250 - 100) / 1
                        // = 250 for the 400 panel, and the heights then sum to 600.
                        if (freeArea < 0)
                        {
                            do
                            {
                                prevCount = automaticAssignedHeightDockables.Count();
                                desiredHeightSum = automaticAssignedHeightDockables.Select(dockable => Math.Round(dockable.GetDesiredSize().Height, rounding)).Sum();
                                var occupiedHeight = userDefinedHeightSum + Math.Max(desiredHeightSum, 0);
                                allowedSize = new Size(ActualWidth, Math.Max(0, Math.Round(ActualHeight - occupiedHeight, rounding) / minimalHeightDockables.Count()));
                                // Panels collected here keep their desired height, and user-sized
                                // panels are excluded even when they are small. The lambda
                                // captures the allowedSize variable itself, so later evaluations
                                // of these deferred queries read its current value.
                                automaticAssignedHeightDockables =
                                    _dockedDockables.Where(
                                        dockable =>
                                        Math.Round(dockable.GetDesiredSize().Height, rounding) < allowedSize.Height)
                                        .Except(dockablesWithUserHeight) ;

                                minimalHeightDockables = minimalHeightDockables.Except(automaticAssignedHeightDockables);
                            }
                            while (automaticAssignedHeightDockables.Count() > prevCount && minimalHeightDockables.Any());

                            #region ScaleFactor

                            // When the share drops below MinReservedArea, the squeezed panels get
                            // MinReservedArea and the user-defined heights are scaled to fit, with
                            // the factor clamped between 0.1 and 1. For an area 300 high, user
                            // heights summing to 400 and one squeezed panel, the factor is (300 -
                            // 5) / 400 = 0.7375, which gives 295 + 5 = 300.
                            if (allowedSize.Height < MinReservedArea)
                            {
                                scaleFactor = Math.Min(1, Math.Max(0.1, (ActualHeight - minimalHeightDockables.Count() * MinReservedArea - desiredHeightSum) / (userDefinedHeightSum)));
                                allowedSize.Height = MinReservedArea;
                            }

                            #endregion
                        }

                        foreach (var dockable in _dockedDockables)
                        {
                            // Seeds the map with each docked panel's current bounds before the
                            // pass below replaces them.
                            dockedDockableBounds.Add(dockable, dockable.GetBounds());
                        }
                        foreach (var dockable in _dockedDockables)
                        {
                            var oldBounds = dockable.GetBounds();
                            var newBounds = new Rect(oldBounds.Left, oldBounds.Top, ActualWidth, ActualHeight);
                            // User-sized panels get their height times the scale factor. Other
                            // panels get their desired height, capped by the share. The share is
                            // still the full RenderSize height when freeArea is not negative.
                            if (dockable.UserDefinedSize != null)
                            {
                                newBounds.Size = new Size(allowedSize.Width, dockable.UserDefinedSize.Value.Height * scaleFactor);
                            }
                            else
                            {
                                newBounds.Size = new Size(allowedSize.Width, Math.Min(dockable.GetDesiredSize().Height, allowedSize.Height));
                            }
                            // No panel may be taller than the area height minus one unit.
                            if (newBounds.Height > screenBounds.Height - 1)
                            {
                                newBounds.Height = screenBounds.Height - 1;
                            }

                            // A panel with a DockedOffset is placed at that fraction of the area
                            // height. An offset of 0.25 in an area at Y 100 that is 600 high puts
                            // its top at 250. Panels without an offset are stacked from the area
                            // top, each below the previous panel without an offset.
                            if (dockable.DockedOffset != null)
                            {
                                var topDistance = (newBounds.Y - screenBounds.Y) / ActualHeight;
                                if (!topDistance.Equals((double)dockable.DockedOffset))
                                {
                                    newBounds.Y = screenBounds.Y + ActualHeight * (double)dockable.DockedOffset;
                                }
                            }
                            else
                            {
                                newBounds.Y = screenBounds.Y + stackedHeight;
                                if (freeArea > 0)
                                {
                                    stackedHeight += newBounds.Height;
                                }
                            }

                            // When the panels do not all fit, offsets are ignored. Every docked
                            // panel is packed from the area top in Y order with no gaps, which
                            // overwrites the position chosen above.
                            if (freeArea <= 0)
                            {
                                newBounds.Location = new Point(0, stackedHeight);
                                newBounds.Offset(screenBounds.X, screenBounds.Y);
                                stackedHeight += newBounds.Height;
                            }
                            // Every docked panel is aligned with the area's left edge.
                            newBounds.X = screenBounds.X;
                            dockedDockableBounds[dockable] = newBounds;
                        }
                        // With spare height, positions taken from offsets can overlap or leave the
                        // area. Sweeps therefore push panels apart until a sweep changes nothing,
                        // and more than 100 sweeps throws InvalidOperationException.
                        if (freeArea > 0)
                        {
                            var iterationSteps = 0;
                            bool boundsChanged;
                            do
                            {
                                var lastDockableBounds = Rect.Empty;

                                // The enumerator is advanced once before the sweep, so inside the
                                // sweep each MoveNext lands on the panel after the current one.
                                var dockedEnumerator = _dockedDockables.GetEnumerator();
                                dockedEnumerator.MoveNext();

                                boundsChanged = false;
                                double freeAbove;
                                double freeBelow = 0;
                                var totalDockHeight = 0.0;
                                foreach (var dockable in _dockedDockables)
                                {
                                    var dockedBounds = dockedDockableBounds[dockable];
                                    double distanceToTop = 0;
                                    double distanceToBottom = 0;

                                    #region Minimalgrenzen
                                    // Clamps the panel into the area. A top above the area goes to
                                    // the area top, or one unit above it for the first panel. A
                                    // bottom past the area bottom pulls the whole panel up until
                                    // its bottom meets the area bottom.
                                    if (!dockedBounds.IsEmpty)
                                    {
                                        if (Math.Round(dockedBounds.Top, rounding) < Math.Round(screenBounds.Top, rounding))
                                        {
                                            if (lastDockableBounds.IsEmpty)
                                            {
                                                dockedBounds.Y = screenBounds.Y - 1;
                                            }
                                            else
                                            {
                                                dockedBounds.Y = screenBounds.Y;
                                            }
                                        }
                                        if (Math.Ceiling(dockedBounds.Bottom) > Math.Floor(screenBounds.Bottom))
                                        {
                                            dockedBounds.Y = Math.Round(screenBounds.Bottom - dockedBounds.Height, rounding);
                                        }

                                        #region Abstand Oben
                                        // A negative distance is an overlap. distanceToTop is the
                                        // gap to the previous panel's bottom in this sweep, or to
                                        // the area top for the first panel.
                                        distanceToTop = Math.Round(dockedBounds.Top - lastDockableBounds.Bottom, rounding);
                                        if (Rect.Empty == lastDockableBounds)
                                        {
                                            distanceToTop = Math.Round(dockedBounds.Top - screenBounds.Top, rounding);
                                        }
                                        #endregion
                                    }
                                    #endregion

                                    #region Abstand Unten
                                    if (dockedEnumerator.MoveNext() && dockedEnumerator.Current != null)
                                    {
                                        var nextBounds = dockedDockableBounds[dockedEnumerator.Current];
                                        // A negative distanceToBottom means this panel overlaps
                                        // the next one.
                                        distanceToBottom = Math.Round(nextBounds.Top - dockedBounds.Bottom, rounding);
                                        // freeBelow is the room the current panel could still
                                        // move down, which is the space to the area bottom minus
                                        // the heights of all panels below it, never less than 0.
                                        var lastIntersectCalculation = Math.Round(screenBounds.Bottom, rounding) - Math.Round(dockedBounds.Bottom, rounding);
                                        // remainder starts at the next panel, so the sum covers
                                        // every panel below this one. With 300 units left to the
                                        // area bottom and panels 100 and 50 high below, freeBelow
                                        // is 300 - 150 = 150.
                                        var remainder = _dockedDockables.SkipWhile(
                                            dockedDockable =>
                                            !dockedDockable.Equals(dockedEnumerator.Current));
                                        freeBelow = Math.Max(0, lastIntersectCalculation - remainder.Sum(dockedDockable => Math.Round(dockedDockableBounds[dockedDockable].Height, rounding)));
                                    }
                                    else
                                    {
                                        // The last panel measures its gap against the area bottom,
                                        // and that gap is also all the room it has below.
                                        distanceToBottom = Math.Round(screenBounds.Bottom - dockedBounds.Bottom, rounding);
                                        freeBelow = Math.Max(distanceToBottom, 0);
                                    }
                                    #endregion

                                    // freeAbove is how far the panel could move up before
                                    // touching the stacked heights of the panels above it.
                                    freeAbove = Math.Max(Math.Round(dockedBounds.Top - screenBounds.Y - totalDockHeight, rounding), 0);
                                    // totalDockHeight holds the heights of the earlier panels in
                                    // this sweep. A panel at 400, in an area at 100, below panels
                                    // 120 and 80 high, has freeAbove 400 - 100 - 200 = 100.
                                    if (!dockedBounds.IsEmpty)
                                    {
                                        if (distanceToBottom < 0 || distanceToTop < 0)
                                        {
                                            // Only a panel that overlaps a neighbour or the area
                                            // edge is shifted.
                                            dockedBounds.Offset(CalculateOffset(freeAbove, freeBelow, distanceToTop, distanceToBottom));
                                        }

                                        // Any change marks the sweep as unsettled, so another full
                                        // sweep runs. The moved bounds also become the reference
                                        // for the next panel's distanceToTop.
                                        if (!dockedDockableBounds[dockable].Equals(dockedBounds))
                                        {
                                            dockedDockableBounds[dockable] = dockedBounds;
                                            boundsChanged = true;
                                        }
                                    }
                                    lastDockableBounds = dockedBounds;
                                    totalDockHeight += dockedBounds.Height;
                                }
                                iterationSteps++;
                                if (iterationSteps > maxNeededIterations)
                                {
                                    throw new InvalidOperationException("Could not arrange the SidePanels.");
                                }
                            } while (boundsChanged);
                        }

                        #region update Dockables

                        // Suppression is on while bounds are written back, so the location, size
                        // and offset handlers in this control skip these writes.
                        _ignoreBoundsChanged = true;
                        double previousBottom = 0;
                        foreach (var dockable in _dockedDockables)
                        {
                            if (dockedDockableBounds.ContainsKey(dockable))
                            {
                                var newBounds = dockedDockableBounds[dockable];

                                // Only panels whose computed bounds differ are touched. Location
                                // and size are rounded to whole units, and DockedOffset is
                                // re-derived from the new top.
                                if (!newBounds.Equals(dockable.GetBounds()))
                                {
                                    dockable.SetLocation(Math.Round(newBounds.X), Math.Round(newBounds.Y));
                                    dockable.SetSize(Math.Round(newBounds.Width), Math.Round(newBounds.Height));
                                    // Top-edge resizing is enabled only when there is more than
                                    // one unit of gap above the panel. previousBottom starts at 0,
                                    // so the first panel is compared against screen coordinate 0.
                                    dockable.IsTopResizingEnabled = newBounds.Y - previousBottom > 1;
                                    dockable.DockedOffset = (newBounds.Y - screenBounds.Y) / ActualHeight;
                                }
                                // Reads the panel's bounds after the write, so any rounding
                                // applied above carries into the next panel's gap test.
                                previousBottom = dockable.GetBounds().Bottom;
                            }
                        }
                        #endregion

                        _ignoreBoundsChanged = false;
                    }
                    else
                    {
                        // Translate-only path: an area that moved from (100,50) to (130,50) shifts
                        // every docked panel 30 units right and keeps its size.
                        var offsetVector = Point.Subtract(screenBounds.Location, _lastLocation);
                        _ignoreBoundsChanged = true;
                        foreach (var dockable in _dockedDockables)
                        {
                            var bounds = dockable.GetBounds();
                            if (!bounds.IsEmpty)
                            {
                                bounds.Offset(offsetVector);
                                dockable.SetLocation(bounds.Location.X, bounds.Location.Y);
                            }
                        }
                        _ignoreBoundsChanged = false;
                    }
                }
                // Recorded on both paths, even with no docked panels, so the next translate-only
                // call measures movement from here.
                _lastLocation = screenBounds.Location;
            }
        }

        /// <summary>
        /// Berechnet den Offset, um den ein <see cref="SiIDockable"/> verschoben werden muss, um passend ins <see cref="SiCDockArea"/> zu passen.
        /// </summary>
        /// <param name="freeAbove">Der freie Platz über dem aktuellen <see cref="SiIDockable"/></param>
        /// <param name="freeBelow">Der freie Platz unter dem aktulle <see cref="SiIDockable"/></param>
        /// <param name="distanceToTop">Die Distanz nach oben vom <see cref="SiIDockable"/> gemessen aus</param>
        /// <param name="distanceToBottom">Die Distanz nach unten vom <see cref="SiIDockable"/> gemessen aus</param>
        /// <returns>Der Vektor für das Verschieben des <see cref="SiIDockable"/></returns>
        private static Vector CalculateOffset(double freeAbove, double freeBelow, double distanceToTop, double distanceToBottom)
        {
            // Each case reads the signs of the two distances, where negative means overlap. A
            // positive result moves the panel down and a negative one moves it up.
            var resultVector = new Vector(0, 0);
            // Only the y component is ever set.
            if (distanceToBottom < 0 && distanceToTop < 0)
            {
                // When freeAbove is at least distanceToTop, the panel moves down by its overlap
                // with the panel above, so a distanceToTop of -20 gives +20.
                if (freeAbove >= distanceToTop)
                {
                    resultVector = new Vector(0, -distanceToTop);
                }
                else if (freeBelow <= distanceToTop)
                {
                    resultVector = new Vector(0, (-freeAbove + Math.Abs(distanceToTop)));
                }
                else
                {
                    resultVector = new Vector(0, Math.Abs(distanceToTop));
                }
            }
            else if (distanceToBottom < 0 && freeAbove + distanceToTop > 0)
            {
                // This case overlaps only the next panel and has room above. If the room below
                // cannot absorb the overlap, the panel moves up, by the whole overlap when
                // freeAbove plus distanceToTop covers it. A distanceToBottom of -15 with 40 units
                // of room moves it up 15. If freeBelow exceeds the overlap, the vector stays zero,
                // and the next panel, which now overlaps this one from below, is pushed down on
                // its own turn.
                if (freeBelow <= Math.Abs(distanceToBottom))
                {
                    if (freeAbove + distanceToTop >= Math.Abs(distanceToBottom))
                    {
                        resultVector = new Vector(0, distanceToBottom);
                    }
                    else
                    {
                        resultVector = new Vector(0, freeAbove + distanceToTop + distanceToBottom);
                    }
                }
            }
            else if (distanceToTop < 0)
            {
                // This case overlaps only the panel above. With enough room below, the panel moves
                // down by the whole overlap, so a distanceToTop of -20 with freeBelow 50 gives
                // +20.
                if (freeBelow >= Math.Abs(distanceToTop))
                {
                    resultVector = new Vector(0, Math.Abs(distanceToTop));
                }
                else if (freeBelow < Math.Abs(distanceToTop))
                {
                    resultVector = new Vector(0, (freeBelow + distanceToTop));
                }
            }
            return resultVector;
        }

        /// <summary>
        /// Compares the Y Position of two <see cref="SiIDockable"/> and outputs which <see cref="SiIDockable"/> is supposed to be on top
        /// </summary>
        /// <param name="d1">The first dockable.</param>
        /// <param name="d2">The second dockable.</param>
        private int YPositionComparison(SiIDockable d1, SiIDockable d2)
        {
            // Orders by top Y, ascending, and reports equal tops as 0. List.Sort uses it so that
            // _dockables runs from top to bottom.
            var comparisonResult = 0;
            var d1YPos = d1.GetBounds().Y;
            var d2YPos = d2.GetBounds().Y;

            if (d1YPos < d2YPos)
            {
                comparisonResult = -1;
            }
            else if (d1YPos > d2YPos)
            {
                comparisonResult = 1;
            }

            return comparisonResult;
        }

        /// <summary>
        /// Gibt die Bildschirmposition des <see cref="SiCDockArea"/> zurück.
        /// </summary>
        private Rect GetDockAreaScreenBounds()
        {
            // Stays empty when the control has no presentation source or has no size. The layout,
            // removal, offset, resize and docking code skips its screen-based work when it is
            // empty.
            var result = Rect.Empty;
            if (PresentationSource.FromVisual(this) != null && ActualHeight > 0 && ActualWidth > 0)
            {
                // PointToScreen returns device pixels. The point is divided per axis by
                // SiCEffectsHelper.SystemDpiFactors, while the size is RenderSize unchanged.
                var dockAreaScreenPosition = PointToScreen(new Point(0, 0));
                result = new Rect(dockAreaScreenPosition.X / SiCEffectsHelper.SystemDpiFactors.X, dockAreaScreenPosition.Y / SiCEffectsHelper.SystemDpiFactors.Y, RenderSize.Width, RenderSize.Height);
            }

            return result;
        }

        /// <summary>
        /// Zeigt die Dock-Vorschau für ein <see cref="SiIDockable"/> an.
        /// </summary>
        /// <param name="forDockable">Das <see cref="SiIDockable"/>, es angedockt werden soll.</param>
        public void ShowPreview(SiIDockable forDockable)
        {
            // The preview band starts at the dragged panel's top, with the area's x and width and
            // the panel's user-defined or desired height. It is then fitted into the gap between
            // the docked panels around it.
            var canDock = false;

            if (forDockable != null && forDockable.CanDock && CanDockAtCurrentPosition(forDockable))
            {
                var dockAreaScreenBounds = GetDockAreaScreenBounds();
                var dockRect = new Rect();

                var lastDockableTop = dockAreaScreenBounds.Top;
                var nextDockableBottom = dockAreaScreenBounds.Bottom;
                dockRect.Y = forDockable.GetBounds().Y;

                dockRect.X = dockAreaScreenBounds.X;
                dockRect.Height = forDockable.UserDefinedSize != null ? forDockable.UserDefinedSize.Value.Height : forDockable.GetDesiredSize().Height;
                dockRect.Width = dockAreaScreenBounds.Width;

                // After sorting, lastDockableTop ends as the bottom edge of the last docked panel
                // whose top is at or above the band's top. nextDockableBottom ends as the top edge
                // of the first docked panel whose top is at or below it. A panel with exactly the
                // same top sets both.
                _dockables.Sort(YPositionComparison);
                foreach (var dockable in _dockables)
                {
                    if (dockable.IsDocked)
                    {
                        var tempRect = dockable.GetBounds();
                        if (tempRect.Top <= dockRect.Top)
                        {
                            lastDockableTop = tempRect.Bottom;
                        }
                        if (tempRect.Top >= dockRect.Top)
                        {
                            nextDockableBottom = tempRect.Top;
                            break;
                        }
                    }
                }
                // The band is pushed below the panel above. If it then overruns the panel below,
                // it is shifted up by the overrun, unless that would cross the panel above. In
                // that case it fills the gap exactly, floored and never negative. A band 100 high
                // in a gap from 200 to 260 becomes Y 200 with height 60.
                if (dockRect.Top < lastDockableTop)
                {
                    dockRect.Y = lastDockableTop;
                }
                if (dockRect.Bottom > nextDockableBottom)
                {
                    var overflow = dockRect.Bottom - nextDockableBottom;
                    if (dockRect.Y - overflow < lastDockableTop)
                    {
                        dockRect.Y = lastDockableTop;
                        dockRect.Height = Math.Max(Math.Floor(nextDockableBottom - lastDockableTop), 0);
                    }
                    else
                    {
                        dockRect.Y -= overflow;
                    }
                }

                // A band thinner than MinPreviewFrameHeight is grown to that height around its
                // centre and flagged to show as a line. A 6-unit gap with the default of 16 moves
                // the top up by 5 and sets the height to 16.
                if (Math.Floor(dockRect.Height) < MinPreviewFrameHeight)
                {
                    dockRect.Y -= (MinPreviewFrameHeight - Math.Floor(dockRect.Height)) / 2;
                    dockRect.Height = MinPreviewFrameHeight;
                    SetCurrentValue(ShowPreviewLineProperty, true);
                    canDock = true;
                }
                else
                {
                    SetCurrentValue(ShowPreviewLineProperty, false);
                }

                // SetCurrentValue changes the effective value without replacing the property's
                // value source, so bindings on these properties stay in place. The position is
                // stored relative to the area top.
                SetCurrentValue(DockPreviewPositionProperty, dockRect.Y - dockAreaScreenBounds.Y);
                SetCurrentValue(DockPreviewHeightProperty, dockRect.Height);
                SetCurrentValue(IsDockPreviewActiveProperty, true);
                canDock = true;
            }
            // When the panel is null, cannot dock, or is over a spot where it may not dock, the
            // preview is hidden and the line flag is cleared.
            if (!canDock)
            {
                SetCurrentValue(ShowPreviewLineProperty, false);
                SetCurrentValue(IsDockPreviewActiveProperty, false);
            }
        }

        /// <summary>
        /// Gibt an, ob das angegebene Dockable <see cref="SiIDockable"/> an der aktuellen Position gedockt werden kann.
        /// </summary>
        /// <param name="dockingDockable">Das SiDockable, welches aktuell gezogen wird.</param>
        private bool CanDockAtCurrentPosition(SiIDockable dockingDockable)
        {
            // Docking is always allowed with CanDockOverride or a null panel. Otherwise the
            // dragged panel's header, clipped to the area, must overlap the area and must not lie
            // wholly inside another docked panel.
            var canDock = true;
            if (dockingDockable != null && !CanDockOverride)
            {
                var dockingHeader = dockingDockable.GetHeaderBounds();
                var arrangeBounds = GetDockAreaScreenBounds();
                // Inflating by (0, 2) adds 2 units at both the top and the bottom, so a header
                // just beyond either edge still counts as inside.
                arrangeBounds.Inflate(new Size(0, 2));
                dockingHeader.Intersect(arrangeBounds);
                if (!dockingHeader.IsEmpty)
                {
                    foreach (
                                var dockable in
                                         _dockedDockables.Where(
                            docked =>
                            !ReferenceEquals(docked, dockingDockable) && docked.GetBounds().IntersectsWith(dockingHeader)))
                    {
                        var intersectedHeader = dockingHeader;
                        intersectedHeader.Intersect(dockable.GetBounds());
                        // If clipping the header to this panel leaves it unchanged, the header
                        // sits entirely over that panel and docking is refused. A header from 100
                        // to 120 over a panel from 90 to 200 fails, while over a panel from 110 to
                        // 200 it passes.
                        if (intersectedHeader.Equals(dockingHeader))
                        {
                            canDock = false;
                            break;
                        }
                    }
                }
                else
                {
                    canDock = false;
                }
            }
            return canDock;
        }

        /// <summary>
        /// Aktualisiert die aktuellen Größen und Platzbedürfnisse aller derzeitig angedockten SiIDockables.
        /// </summary>
        private void RefreshDockedDockablesSize()
        {
            // Calls UpdateSize on each docked panel. The callers run this before an arrangement,
            // so the layout reads sizes after that call.
            foreach (var dockable in _dockedDockables)
            {
                dockable.UpdateSize();
            }
        }

        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.DockOffsetChanged"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        private void Dockable_DockOffsetChanged(object sender, EventArgs e)
        {
            // Reacts only to offset changes made outside this control's own layout and resize
            // code. The panel is moved to the area top plus its offset times the area height, and
            // then all panels are rearranged.
            if (!_ignoreBoundsChanged && !_ignoreChangesForUserResize)
            {
                var dockable = sender as SiIDockable;
                var screenBounds = GetDockAreaScreenBounds();

                if (dockable != null && !screenBounds.IsEmpty && dockable.DockedOffset != null)
                {
                    dockable.SetLocation(dockable.GetBounds().X,
                                         screenBounds.Top + screenBounds.Height * (double)dockable.DockedOffset);
                    ArrangeDockedDockables();
                }
            }
        }

        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.LocationChanged"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        private void Dockable_LocationChanged(object sender, EventArgs e)
        {
            var dockable = sender as SiIDockable;
            // A docked panel moved from outside triggers only a translate-only arrangement. That
            // shifts the docked panels by the area's movement since the last arrangement instead
            // of laying them out again.
            if (dockable != null && dockable.IsDocked && !_ignoreBoundsChanged && !_ignoreChangesForUserResize)
            {
                ArrangeDockedDockables(false);
                Background = null;
            }
        }
        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.DockableSizeChanged"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        /// <param name="e">Sender EventArgs, nicht benötigt.</param>
        private void Dockable_SizeChanged(object sender, EventArgs e)
        {
            var dockable = sender as SiIDockable;
            // An external size change of a docked panel triggers a full arrangement.
            if (dockable != null && dockable.IsDocked && !_ignoreBoundsChanged && !_ignoreChangesForUserResize)
            {
                ArrangeDockedDockables();
            }
        }

        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.DockableDesiredSizeChanged"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        private void Dockable_DesiredSizeChanged(object sender, EventArgs e)
        {
            var dockable = sender as SiIDockable;
            // Unlike the size and location handlers, this one does not check the suppression
            // flags. It rearranges whenever a docked panel raises the event, including during this
            // control's own writes.
            if (dockable != null && dockable.IsDocked)
            {
                ArrangeDockedDockables();
            }
        }

        /// <summary>
        /// Reaktion auf Größenänderungen durch das User-Interface.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        /// <param name="e">Enthält die neue gewünschte Größe.</param>
        private void Dockable_UserDefinedSizeChanged(object sender, SiCEventArgs<Rect> e)
        {
            #region Preprocessing

            // The proposed bounds in e.Data are fitted to the area and to the neighbouring panels,
            // applied to the panel, and written back to e.Data. deltaSize is the requested change
            // in height and is positive when the panel grows.
            var changedDockable = sender as SiIDockable;
            if (changedDockable != null && changedDockable.IsDocked)
            {
                var screenBounds = GetDockAreaScreenBounds();
                var newBound = e.Data;

                if (!screenBounds.IsEmpty)
                {
                    _dockables.Sort(YPositionComparison);

                    var deltaSize = newBound.Height - changedDockable.GetBounds().Height;
                    if (deltaSize != 0)
                    {
                        var followsChangedDockable = false;
                        SiIDockable predecessor = null;

                        #endregion

                        //Letzes Dockable wird auf die Dock Area Größe gesetzt
                        if (!_dockedDockables.Where(docked => docked.GetBounds().Y > changedDockable.GetBounds().Y).Any() && newBound.Bottom > screenBounds.Y + ActualHeight)
                        {
                            // For the lowest docked panel, a bottom past the area bottom is cut
                            // back to it. In an area at 100 that is 600 high, a panel at 600
                            // asking for 200 ends up 100 high.
                            newBound.Height = screenBounds.Y + ActualHeight - newBound.Y;
                        }
                        else if (newBound.Height < MinReservedArea)
                        {
                            //Das jeweilige Dockable wird auf die Minimale ResizeGröße gesetzt.
                            if (changedDockable.GetBounds().Y != newBound.Y)
                            {
                                // When the top edge is dragged, shown by a changed Y, the bottom
                                // stays fixed and the top becomes the bottom minus
                                // MinReservedArea. A bottom-edge drag keeps Y.
                                newBound.Y = changedDockable.GetBounds().Bottom - MinReservedArea;
                            }
                            newBound.Height = MinReservedArea;
                        }
                        else
                        {
                            // Walks the docked panels from top to bottom. Panels before the
                            // resized one become the predecessor, and the resized panel is snapped
                            // against its predecessor. The first panel after it is the only
                            // neighbour that may be adjusted, because that iteration always ends
                            // the loop.
                            foreach (var dockable in _dockedDockables)
                            {
                                //Wird der DockArea markiert
                                if (predecessor == null && newBound.Top < screenBounds.Y)
                                {
                                    // While no predecessor has been seen, a new top above the area
                                    // moves to the area top, and the height is set to keep the
                                    // panel's current bottom.
                                    newBound.Y = screenBounds.Y;
                                    newBound.Height = changedDockable.GetBounds().Bottom - screenBounds.Y;
                                }

                                if (followsChangedDockable)
                                {
                                    // A neighbour more than 2.2 units below both the old and the
                                    // new bottom is not touching, so nothing else changes.
                                    if (dockable.GetBounds().Top - changedDockable.GetBounds().Bottom > 2.2 &&
                                        dockable.GetBounds().Top - newBound.Bottom > 2.2)
                                    {
                                        break;
                                    }

                                    // The neighbour's own handlers are muted while it is resized
                                    // here.
                                    _ignoreChangesForUserResize = true;
                                    var oldBounds = dockable.GetBounds();

                                    // The neighbour keeps its bottom edge and takes the height
                                    // between that edge and the new bottom, at least
                                    // MinReservedArea. Suppose the resized panel runs from 100 to
                                    // 300 and is dragged to 340, with a neighbour from 302 to 452.
                                    // The split is 452 - 340 = 112, the neighbour becomes 340 to
                                    // 452, and the resized panel ends 240 high.
                                    if (dockable.GetBounds().Height - deltaSize >= MinReservedArea - 0.5)
                                    {
                                        var desiredHeight = dockable.GetDesiredSize().Height;
                                        var heightDependingSplit = Math.Max(oldBounds.Bottom - newBound.Bottom,
                                                                            MinReservedArea);
                                        // When shrinking leaves more room than the neighbour's
                                        // desired height, the neighbour drops to that height at
                                        // its old bottom. It also loses its UserDefinedSize, so
                                        // the layout treats it as automatically sized again.
                                        if (deltaSize < 0 && heightDependingSplit > desiredHeight)
                                        {
                                            dockable.SetSize(dockable.GetBounds().Width, desiredHeight);
                                            dockable.SetLocation(oldBounds.X, oldBounds.Bottom - dockable.GetBounds().Height);
                                            dockable.DockedOffset = (dockable.GetBounds().Y - screenBounds.Y) / ActualHeight;
                                            dockable.UserDefinedSize = null;
                                        }
                                        else
                                        {
                                            dockable.SetSize(oldBounds.Width, heightDependingSplit);
                                            dockable.SetLocation(oldBounds.X, oldBounds.Bottom - dockable.GetBounds().Height);
                                            dockable.DockedOffset = (dockable.GetBounds().Y - screenBounds.Y) / ActualHeight;
                                            newBound.Height = Math.Floor(Math.Max(dockable.GetBounds().Y - newBound.Y, MinReservedArea));

                                            // The split height becomes the neighbour's
                                            // user-defined height, so later arrangements keep it.
                                            dockable.UserDefinedSize = new Size(oldBounds.Width, heightDependingSplit);
                                        }
                                    }
                                    else if (deltaSize > 0)
                                    {
                                        // Growing into a neighbour that would fall below
                                        // MinReservedArea holds the neighbour at MinReservedArea
                                        // at its old bottom. The resized panel then ends one unit
                                        // above the neighbour's top, floored and at least
                                        // MinReservedArea.
                                        if (dockable.GetBounds().Height - deltaSize < MinReservedArea)
                                        {
                                            dockable.SetSize(dockable.GetBounds().Width, MinReservedArea);
                                            dockable.SetLocation(dockable.GetBounds().Left,
                                                                 oldBounds.Bottom - dockable.GetBounds().Height);
                                            dockable.UserDefinedSize = new Size(dockable.GetBounds().Width,
                                                                                MinReservedArea);
                                            newBound.Height = Math.Floor(Math.Max(dockable.GetBounds().Bottom - dockable.GetBounds().Height
                                                                         - changedDockable.GetBounds().Y - 1, MinReservedArea));
                                        }

                                    }
                                    _ignoreChangesForUserResize = false;
                                    break;
                                }
                                if (ReferenceEquals(dockable, changedDockable))
                                {
                                    // On reaching the resized panel, a new top that overlaps the
                                    // predecessor's bottom is moved down to it. The height keeps
                                    // the current bottom and is at least MinReservedArea.
                                    followsChangedDockable = true;
                                    if (predecessor != null)
                                    {
                                        if ((newBound.Top - predecessor.GetBounds().Bottom) < 0)
                                        {
                                            newBound.Y = predecessor.GetBounds().Bottom;
                                            newBound.Height = Math.Max(changedDockable.GetBounds().Bottom - newBound.Y,
                                                                       MinReservedArea);
                                        }
                                    }
                                }
                                else
                                {
                                    predecessor = dockable;
                                }
                            }
                        }
                    }
                    // Runs whether or not the height changed: the offset is recomputed from the
                    // final top, and the panel receives the final bounds.
                    changedDockable.DockedOffset = (newBound.Y - screenBounds.Y) / ActualHeight;
                    changedDockable.SetBounds(newBound);
                }
                // Written back even when the area has no screen bounds, in which case e.Data is
                // unchanged.
                e.Data = newBound;
            }
        }

        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.DockRequested"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        /// <param name="e">Enthält die Daten, die von dieser Methode geliefert werden müssen.</param>
        private void Dockable_DockRequested(object sender, SiCEventArgs<bool> e)
        {
            var dockable = sender as SiIDockable;
            // Answers the dock request through e.Data, using the same test that gates the preview.
            e.Data = CanDockAtCurrentPosition(dockable);
        }

        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.DockPreviewRequested"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        /// <param name="activatePreview">Ob die Dock Vorschau aktiv ist, oder nicht.</param>
        private void Dockable_DockPreviewRequested(object sender, bool activatePreview)
        {
            var dockable = sender as SiIDockable;
            if (dockable != null)
            {
                if (activatePreview)
                {
                    ShowPreview(dockable);
                }
                else
                {
                    // Hiding the preview leaves ShowPreviewLine, DockPreviewPosition and
                    // DockPreviewHeight unchanged.
                    SetCurrentValue(IsDockPreviewActiveProperty, false);
                }
            }
        }

        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.DockedChanged"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        /// <param name="e">Sender EventArgs, nicht benötigt.</param>
        private void Dockable_DockedChanged(object sender, EventArgs e)
        {
            var dockable = sender as SiIDockable;
            _lastDocked = dockable;
            var screenBounds = GetDockAreaScreenBounds();
            // Raised before the size and offset writes below, so the panel handlers skip them.
            _ignoreBoundsChanged = true;
            if (dockable.IsDocked)
            {
                if (!screenBounds.IsEmpty)
                {
                    // A newly docked panel without an offset keeps its current top as a fraction
                    // of the area height, and any user-defined size is applied again.
                    if (dockable.DockedOffset == null)
                    {
                        dockable.DockedOffset = (dockable.GetBounds().Y - screenBounds.Y) / ActualHeight;
                    }

                    if (dockable.UserDefinedSize != null)
                    {
                        dockable.SetSize(dockable.UserDefinedSize.Value.Width, dockable.UserDefinedSize.Value.Height);
                    }

                }
            }
            else
            {
                // An undocked panel loses its offset, and the panels still docked call UpdateSize
                // before the arrangement below.
                if (dockable != null) dockable.DockedOffset = null;
                RefreshDockedDockablesSize();
            }

            _dockedDockables = _dockables.Where(dockableItem => dockableItem.IsDocked);
            ArrangeDockedDockables();

            if (!screenBounds.IsEmpty)
            {
                // After the arrangement, every docked panel's offset is reset from its new top, so
                // the next arrangement reproduces these positions.
                foreach (
                            var newDockable in
                                     _dockedDockables)
                {
                    newDockable.DockedOffset = (newDockable.GetBounds().Y - screenBounds.Top) / ActualHeight;
                }
            }
            // The preview is hidden once a panel has docked or undocked.
            SetCurrentValue(IsDockPreviewActiveProperty, false);
            _ignoreBoundsChanged = false;
            _lastDocked = null;
        }

        /// <summary>
        /// Reaktion auf den <see cref="SiIDockable.Closed"/> Event eines <see cref="SiIDockable"/>.
        /// </summary>
        /// <param name="sender">Das <see cref="SiIDockable"/>, welches den Event auslöst.</param>
        /// <param name="e">Sender EventArgs, nicht benötigt.</param>
        private void Dockable_Closed(object sender, EventArgs e)
        {
            var dockable = sender as SiIDockable;
            // A closed panel is unhooked and removed. If it was docked, the rest are rearranged.
            RemoveDockable(dockable);
        }

        /// <summary>
        /// Reaktion auf den <see cref="System.Windows.Window.LocationChanged"/> Event des MainWindows.
        /// </summary>
        /// <param name="sender">Das MainWindow, welches den Event auslöst.</param>
        /// <param name="e">Sender EventArgs, nicht benötigt.</param>
        private void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            // Moving the main window moves the area on screen, so the docked panels are only
            // translated.
            ArrangeDockedDockables(false);
        }

        /// <summary>
        /// Reaktion auf den <see cref="FrameworkElement.SizeChanged"/> Event des MainWindows.
        /// </summary>
        /// <param name="sender">Das MainWindow, welches den Event auslöst.</param>
        /// <param name="e">Sender EventArgs, nicht benötigt.</param>
        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A resize of the main window runs a full arrangement.
            ArrangeDockedDockables();
        }

        /// <summary>
        /// Detaches from the current main window, if there is one.
        /// </summary>
        private void SiCDockArea_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.LocationChanged -= MainWindow_LocationChanged;
                Application.Current.MainWindow.SizeChanged -= MainWindow_SizeChanged;
            }
        }

        /// <summary>
        /// Hooks the main window's move and resize so the screen-placed panels follow it. Without a
        /// main window, nothing is hooked.
        /// </summary>
        private void SiCDockArea_Loaded(object sender, RoutedEventArgs e)
        {
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.LocationChanged += MainWindow_LocationChanged;
                Application.Current.MainWindow.SizeChanged += MainWindow_SizeChanged;
            }
        }

        /// <summary>
        /// Hooks into the size change method to arrange the new dockable bounds.
        /// </summary>
        /// <param name="sizeInfo">Contains the size information of the given control.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            var oldSize = sizeInfo.PreviousSize;
            // Only when the area grows taller do the docked panels call UpdateSize first. Any size
            // change then runs a full arrangement.
            if (oldSize.Height < sizeInfo.NewSize.Height)
            {
                RefreshDockedDockablesSize();
            }
            ArrangeDockedDockables();
        }
        #endregion
    }
}
