using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace FenraNo.CustomControls
{
    #region class SiCFloatingWindow

    /// <summary>
    /// Rahmenloses Werkzeugfenster, das der Benutzer an seiner Kopfzeile verschiebt und an seinen Kanten in der Größe ändert.
    /// </summary>
    [TemplatePart(Name = TemplatePartHeader, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = TemplatePartResizeTop, Type = typeof(Thumb))]
    [TemplatePart(Name = TemplatePartResizeBottom, Type = typeof(Thumb))]
    [TemplatePart(Name = TemplatePartResizeLeft, Type = typeof(Thumb))]
    [TemplatePart(Name = TemplatePartResizeRight, Type = typeof(Thumb))]
    public class SiCFloatingWindow : Window
    {
        #region Fields
        private const string TemplatePartHeader = "PART_Header";
        private const string TemplatePartResizeTop = "PART_ResizeTop";
        private const string TemplatePartResizeBottom = "PART_ResizeBottom";
        private const string TemplatePartResizeLeft = "PART_ResizeLeft";
        private const string TemplatePartResizeRight = "PART_ResizeRight";

        private FrameworkElement _header;
        /// <summary>
        /// Set by a left press over the header; the next mouse move with the button still down
        /// starts the drag. It stays set while OnDragMoveBegin refuses, so a docked panel that
        /// undocks during the same move is dragged by the following MouseMove.
        /// </summary>
        private bool _isDragMoveArmed;
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Identifiziert das <see cref="IsTopResizingEnabled"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsTopResizingEnabledProperty = DependencyProperty.Register("IsTopResizingEnabled", typeof(bool), typeof(SiCFloatingWindow), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="IsBottomResizingEnabled"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsBottomResizingEnabledProperty = DependencyProperty.Register("IsBottomResizingEnabled", typeof(bool), typeof(SiCFloatingWindow), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="IsLeftResizingEnabled"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsLeftResizingEnabledProperty = DependencyProperty.Register("IsLeftResizingEnabled", typeof(bool), typeof(SiCFloatingWindow), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="IsRightResizingEnabled"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsRightResizingEnabledProperty = DependencyProperty.Register("IsRightResizingEnabled", typeof(bool), typeof(SiCFloatingWindow), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifiziert das <see cref="IsAutomaticOnScreenPlacementEnabled"/>-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsAutomaticOnScreenPlacementEnabledProperty = DependencyProperty.Register("IsAutomaticOnScreenPlacementEnabled", typeof(bool), typeof(SiCFloatingWindow), new FrameworkPropertyMetadata(true));

        private static readonly DependencyPropertyKey IsOverOwnerWindowPropertyKey = DependencyProperty.RegisterAttachedReadOnly("IsOverOwnerWindow", typeof(bool), typeof(SiCFloatingWindow), new PropertyMetadata(false));

        /// <summary>
        /// Identifiziert das IsOverOwnerWindow-Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsOverOwnerWindowProperty = IsOverOwnerWindowPropertyKey.DependencyProperty;
        #endregion

        #region public properties
        /// <summary>
        /// Gibt zurück oder setzt, ob die obere Kante in der Größe verändert werden kann.
        /// </summary>
        [Description("Gibt zurück oder setzt, ob die obere Kante in der Größe verändert werden kann."), Category("Evvovik"), Browsable(true)]
        public bool IsTopResizingEnabled
        {
            get { return (bool)GetValue(IsTopResizingEnabledProperty); }
            set { SetValue(IsTopResizingEnabledProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt, ob die untere Kante in der Größe verändert werden kann.
        /// </summary>
        [Description("Gibt zurück oder setzt, ob die untere Kante in der Größe verändert werden kann."), Category("Evvovik"), Browsable(true)]
        public bool IsBottomResizingEnabled
        {
            get { return (bool)GetValue(IsBottomResizingEnabledProperty); }
            set { SetValue(IsBottomResizingEnabledProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt, ob die linke Kante in der Größe verändert werden kann.
        /// </summary>
        [Description("Gibt zurück oder setzt, ob die linke Kante in der Größe verändert werden kann."), Category("Evvovik"), Browsable(true)]
        public bool IsLeftResizingEnabled
        {
            get { return (bool)GetValue(IsLeftResizingEnabledProperty); }
            set { SetValue(IsLeftResizingEnabledProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt, ob die rechte Kante in der Größe verändert werden kann.
        /// </summary>
        [Description("Gibt zurück oder setzt, ob die rechte Kante in der Größe verändert werden kann."), Category("Evvovik"), Browsable(true)]
        public bool IsRightResizingEnabled
        {
            get { return (bool)GetValue(IsRightResizingEnabledProperty); }
            set { SetValue(IsRightResizingEnabledProperty, value); }
        }

        /// <summary>
        /// Gibt zurück oder setzt, ob das Fenster nach jeder Positions- oder Größenänderung innerhalb des virtuellen Bildschirms gehalten wird.
        /// </summary>
        [Description("Gibt zurück oder setzt, ob das Fenster nach jeder Positions- oder Größenänderung innerhalb des virtuellen Bildschirms gehalten wird."), Category("Evvovik"), Browsable(true)]
        public bool IsAutomaticOnScreenPlacementEnabled
        {
            get { return (bool)GetValue(IsAutomaticOnScreenPlacementEnabledProperty); }
            set { SetValue(IsAutomaticOnScreenPlacementEnabledProperty, value); }
        }

        /// <summary>
        /// Gibt an, ob sich die Maus über der Kopfzeile befindet.
        /// </summary>
        public bool IsMouseOverHeader
        {
            get { return _header != null && _header.IsMouseOver; }
        }

        /// <summary>
        /// Gibt an, ob das Fenster gerade an seiner Kopfzeile gezogen wird.
        /// </summary>
        public bool IsInDragMove { get; private set; }

        /// <summary>
        /// Gibt an, ob sich das Fenster während des aktuellen Ziehens bereits bewegt hat.
        /// </summary>
        public bool IsMoving { get; private set; }

        /// <summary>
        /// Gibt die Grenzen des Fensters in Bildschirmeinheiten zurück.
        /// </summary>
        public Rect Bounds
        {
            get { return new Rect(Left, Top, ActualWidth, ActualHeight); }
        }

        /// <summary>
        /// Gibt an, ob das Fenster ganz über seinem Owner liegt.
        /// </summary>
        public static bool GetIsOverOwnerWindow(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsOverOwnerWindowProperty);
        }

        /// <summary>
        /// Setzt, ob das Fenster ganz über seinem Owner liegt.
        /// </summary>
        protected static void SetIsOverOwnerWindow(DependencyObject obj, bool value)
        {
            obj.SetValue(IsOverOwnerWindowPropertyKey, value);
        }
        #endregion

        #region .ctor
        static SiCFloatingWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SiCFloatingWindow), new FrameworkPropertyMetadata(typeof(SiCFloatingWindow)));
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SiCFloatingWindow"/>-Klasse.
        /// </summary>
        public SiCFloatingWindow()
        {
            // The window draws its own header and resize edges, so the system frame, the system
            // resizing and the taskbar entry are all switched off.
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Passt die Größe des Fensters an seinen Inhalt an.
        /// </summary>
        public void ResizeToContent()
        {
            // SizeToContent outranks Width and Height, and the next explicit size switches it off
            // again (OnPropertyChanged); stale explicit values are cleared so that they cannot
            // come back then.
            ClearValue(WidthProperty);
            ClearValue(HeightProperty);
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        /// <summary>
        /// Gibt die Grenzen der Kopfzeile in Bildschirmeinheiten zurück; <see cref="Rect.Empty"/> ohne Kopfzeile.
        /// </summary>
        public Rect GetHeaderBounds()
        {
            if (_header == null)
            {
                return Rect.Empty;
            }

            Point offset = _header.TranslatePoint(new Point(0.0, 0.0), this);
            return new Rect(Left + offset.X, Top + offset.Y, _header.ActualWidth, _header.ActualHeight);
        }

        /// <summary>
        /// Sucht die Kopfzeile und die Thumbs der vier Kanten im Template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _header = GetTemplateChild(TemplatePartHeader) as FrameworkElement;
            AttachResizeThumb(TemplatePartResizeTop, ResizeTop_DragDelta);
            AttachResizeThumb(TemplatePartResizeBottom, ResizeBottom_DragDelta);
            AttachResizeThumb(TemplatePartResizeLeft, ResizeLeft_DragDelta);
            AttachResizeThumb(TemplatePartResizeRight, ResizeRight_DragDelta);
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Wird aufgerufen, bevor das Ziehen an der Kopfzeile beginnt; false verhindert es.
        /// </summary>
        protected virtual bool OnDragMoveBegin()
        {
            return true;
        }

        /// <summary>
        /// Wird aufgerufen, wenn das Ziehen an der Kopfzeile beendet ist, und setzt <see cref="IsInDragMove"/> und <see cref="IsMoving"/> zurück.
        /// </summary>
        protected virtual void OnDragMoveEnded()
        {
            IsInDragMove = false;
            IsMoving = false;
        }

        /// <summary>
        /// Entscheidet über die Grenzen, die das Fenster bei einer Größenänderung durch den Benutzer annimmt.
        /// </summary>
        /// <param name="newBounds">Die vom Benutzer gezogenen Grenzen.</param>
        /// <returns>Die Grenzen, die das Fenster annimmt.</returns>
        protected virtual Rect OnUserResize(Rect newBounds)
        {
            return newBounds;
        }

        /// <summary>
        /// Wird bei einem Doppelklick auf eine Kante aufgerufen und passt die Größe an den Inhalt an.
        /// </summary>
        protected virtual void OnUserSizeReset()
        {
            ResizeToContent();
        }

        /// <summary>
        /// Aktualisiert IsOverOwnerWindow: ob <see cref="Bounds"/> ganz in den Grenzen des Owners liegt.
        /// </summary>
        protected virtual void UpdateIsOverOwnerWindow()
        {
            if (Owner != null)
            {
                SetIsOverOwnerWindow(this, SiCWindowService.GetBounds(Owner).Contains(Bounds));
            }
        }
        #endregion

        #region overrides
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            _isDragMoveArmed = IsMouseOverHeader;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!_isDragMoveArmed)
            {
                return;
            }

            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _isDragMoveArmed = false;
            }
            else if (OnDragMoveBegin())
            {
                _isDragMoveArmed = false;
                IsInDragMove = true;
                try
                {
                    // DragMove returns when the left button is released.
                    DragMove();
                }
                finally
                {
                    OnDragMoveEnded();
                }
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            if (IsInDragMove)
            {
                IsMoving = true;
            }

            KeepOnScreen();
            UpdateIsOverOwnerWindow();

            base.OnLocationChanged(e);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            KeepOnScreen();
            UpdateIsOverOwnerWindow();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // An explicit size ends sizing to content, which would otherwise outrank it.
            if ((e.Property == WidthProperty || e.Property == HeightProperty) && !double.IsNaN((double)e.NewValue))
            {
                SizeToContent = SizeToContent.Manual;
            }

            base.OnPropertyChanged(e);
        }
        #endregion

        #region private methods
        private void AttachResizeThumb(string partName, DragDeltaEventHandler dragDelta)
        {
            var thumb = GetTemplateChild(partName) as Thumb;
            if (thumb != null)
            {
                thumb.DragDelta += dragDelta;
                thumb.MouseDoubleClick += ResizeThumb_MouseDoubleClick;
            }
        }

        private void ResizeTop_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (IsTopResizingEnabled)
            {
                double height = ClampHeight(ActualHeight - e.VerticalChange);
                ApplyUserResize(new Rect(Left, Top + ActualHeight - height, ActualWidth, height));
            }
        }

        private void ResizeBottom_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (IsBottomResizingEnabled)
            {
                ApplyUserResize(new Rect(Left, Top, ActualWidth, ClampHeight(ActualHeight + e.VerticalChange)));
            }
        }

        private void ResizeLeft_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (IsLeftResizingEnabled)
            {
                double width = ClampWidth(ActualWidth - e.HorizontalChange);
                ApplyUserResize(new Rect(Left + ActualWidth - width, Top, width, ActualHeight));
            }
        }

        private void ResizeRight_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (IsRightResizingEnabled)
            {
                ApplyUserResize(new Rect(Left, Top, ClampWidth(ActualWidth + e.HorizontalChange), ActualHeight));
            }
        }

        private void ResizeThumb_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnUserSizeReset();
        }

        private double ClampWidth(double width)
        {
            return Math.Max(MinWidth, Math.Min(MaxWidth, width));
        }

        private double ClampHeight(double height)
        {
            return Math.Max(MinHeight, Math.Min(MaxHeight, height));
        }

        private void ApplyUserResize(Rect newBounds)
        {
            Rect bounds = OnUserResize(newBounds);
            Left = bounds.Left;
            Top = bounds.Top;
            Width = bounds.Width;
            Height = bounds.Height;
        }

        /// <summary>
        /// Moves the window back inside the virtual screen while automatic placement is enabled. A
        /// window larger than the screen keeps its left and top edge on it.
        /// </summary>
        private void KeepOnScreen()
        {
            if (!IsAutomaticOnScreenPlacementEnabled || double.IsNaN(Left) || double.IsNaN(Top))
            {
                return;
            }

            double left = Math.Max(SystemParameters.VirtualScreenLeft, Math.Min(Left, SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth - ActualWidth));
            double top = Math.Max(SystemParameters.VirtualScreenTop, Math.Min(Top, SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight - ActualHeight));
            if (!left.Equals(Left))
            {
                Left = left;
            }
            if (!top.Equals(Top))
            {
                Top = top;
            }
        }
        #endregion
    }

    #endregion
}
