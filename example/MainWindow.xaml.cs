/*
 * Shows a sample window that, once loaded, opens two side panel windows owned by it, registers
 * each with the window's DockArea before showing it, and reports the target of a clicked
 * SiCHyperlink in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FenraNo.CustomControls;

namespace FenraNo.Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // A window can own others only once it is shown.
            Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The two panels differ only in title, text and vertical offset: with tops of 80 and
            // 260 they open 180 units apart, both 300 units right of this window's left edge.
            ShowSidePanel("Side panel 1", "Drag me by my header onto the grey area to dock me.", 80);
            ShowSidePanel("Side panel 2", "Dock me too, then pull me out again.", 260);
        }

        private void ShowSidePanel(string title, string text, double top)
        {
            // The panel sizes itself to its content only once it has both Content and DataContext.
            var sidePanel = new SiCSidePanelWindow
            {
                Owner = this,
                Title = title,
                PossibleDockAreas = "Right",
                DataContext = text,
                Content = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(8), MaxWidth = 240 },
                Left = this.Left + 300,
                Top = this.Top + top
            };
            // Registration comes before Show, so DockArea already holds the panel when it first
            // appears.
            DockArea.AddDockable(sidePanel);
            sidePanel.Show();
        }

        private void TextBlock_HyperlinkClicked(object sender, EventArgs e)
        {
            // The cast assumes the sender is an SiCHyperlink; any other sender throws
            // InvalidCastException.
            MessageBox.Show(this, "Link target: " + ((SiCHyperlink)sender).Target);
        }
    }
}
