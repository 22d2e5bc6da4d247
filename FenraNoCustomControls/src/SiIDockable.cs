using System;
using System.Windows;

namespace FenraNo.CustomControls
{
    #region interface SiIDockable

    /// <summary>
    /// Ein Element, das eine <see cref="SiCDockArea"/> andocken, anordnen und in der Größe anpassen kann.
    /// </summary>
    public interface SiIDockable
    {
        /// <summary>
        /// Gibt an, ob das Element gedockt ist.
        /// </summary>
        bool IsDocked { get; }

        /// <summary>
        /// Gibt an, ob das Element andocken kann.
        /// </summary>
        bool CanDock { get; }

        /// <summary>
        /// Gibt zurück oder setzt die Position im Dock-Bereich als Anteil (0 bis 1) seiner Höhe; null, solange nicht gedockt.
        /// </summary>
        double? DockedOffset { get; set; }

        /// <summary>
        /// Gibt zurück oder setzt die vom Benutzer eingestellte Größe.
        /// </summary>
        Size? UserDefinedSize { get; set; }

        /// <summary>
        /// Gibt zurück oder setzt, ob die obere Kante in der Größe verändert werden kann.
        /// </summary>
        bool IsTopResizingEnabled { get; set; }

        /// <summary>
        /// Gibt die Bildschirmgrenzen des Elements zurück.
        /// </summary>
        Rect GetBounds();

        /// <summary>
        /// Gibt die Bildschirmgrenzen der Kopfzeile zurück.
        /// </summary>
        Rect GetHeaderBounds();

        /// <summary>
        /// Gibt die Größe zurück, die der Inhalt des Elements benötigt.
        /// </summary>
        Size GetDesiredSize();

        /// <summary>
        /// Setzt die Position; null lässt die Koordinate unverändert.
        /// </summary>
        void SetLocation(double? x, double? y);

        /// <summary>
        /// Setzt die Größe; null lässt die Abmessung unverändert.
        /// </summary>
        void SetSize(double? width, double? height);

        /// <summary>
        /// Setzt Position und Größe.
        /// </summary>
        void SetBounds(Rect r);

        /// <summary>
        /// Passt die Größe an den Inhalt bzw. an die gespeicherte Größe an.
        /// </summary>
        void UpdateSize();

        /// <summary>
        /// Schließt das Element.
        /// </summary>
        void Close();

        /// <summary>
        /// Tritt auf, wenn das Element andocken will; die Handler setzen Data auf false, um abzulehnen.
        /// </summary>
        event EventHandler<SiCEventArgs<bool>> DockRequested;

        /// <summary>
        /// Tritt auf, wenn die Dock-Vorschau ein- (true) oder ausgeschaltet (false) werden soll.
        /// </summary>
        event EventHandler<bool> DockPreviewRequested;

        /// <summary>
        /// Tritt auf, wenn der Benutzer die Größe ändert; die Handler können die neuen Grenzen in Data ersetzen.
        /// </summary>
        event EventHandler<SiCEventArgs<Rect>> UserDefinedSizeChanged;

        /// <summary>
        /// Tritt auf, wenn sich die Größe geändert hat.
        /// </summary>
        event EventHandler DockableSizeChanged;

        /// <summary>
        /// Tritt auf, wenn sich die gewünschte Größe geändert hat.
        /// </summary>
        event EventHandler DockableDesiredSizeChanged;

        /// <summary>
        /// Tritt auf, wenn sich <see cref="DockedOffset"/> geändert hat.
        /// </summary>
        event EventHandler DockOffsetChanged;

        /// <summary>
        /// Tritt auf, wenn sich <see cref="IsDocked"/> geändert hat.
        /// </summary>
        event EventHandler DockedChanged;

        /// <summary>
        /// Tritt auf, wenn sich die Position geändert hat.
        /// </summary>
        event EventHandler LocationChanged;

        /// <summary>
        /// Tritt auf, wenn das Element geschlossen wurde.
        /// </summary>
        event EventHandler Closed;
    }

    #endregion
}
