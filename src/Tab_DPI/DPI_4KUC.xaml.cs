using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace jDPIScaling.Tab_DPI
{
    /// <summary>
    /// The sizing options: the scale steps of Windows, a preview of the picked one and applying it.
    /// </summary>
    public partial class DPI_4KUC : UserControl
    {
        static readonly int[] Scales = { 100, 125, 150, 175, 200, 225, 250, 300 };
        TextBlock previewText = new TextBlock();
        int picked;

        public Window SizingOptionsWindow { get; set; }
        public Window PreviewWin { get; private set; }
        // The screen's size in physical pixels.
        public double SrcWidth { get; set; }
        public double SrcHeight { get; set; }

        public DPI_4KUC()
        {
            InitializeComponent();
            foreach (int scale in Scales)
            {
                RadioButton option = new RadioButton { Content = scale + " %", Tag = scale };
                option.SetResourceReference(ForegroundProperty, "ForegroundBrush");
                uxOptions.Children.Add(option);
            }
            previewText.SetResourceReference(TextBlock.TextProperty, "Heading");
            PreviewWin = new Window { WindowStyle = WindowStyle.None, SizeToContent = SizeToContent.WidthAndHeight, Content = previewText };
            // Alt+F4 only hides the preview, as a closed window cannot be shown again; the application's shutdown ignores the cancel.
            PreviewWin.Closing += (s, e) => { e.Cancel = true; PreviewWin.Hide(); };
        }

        // The scale in percent that the desktop uses now.
        private double CurrentScale
        {
            get { return 100 * SrcWidth / SystemParameters.PrimaryScreenWidth; }
        }

        private void DPI_4KUC_Loaded(object sender, RoutedEventArgs e)
        {
            uxOptions.Children.OfType<RadioButton>().OrderBy(option => Math.Abs((int)option.Tag - CurrentScale)).First().IsChecked = true;
        }

        private void Option_Checked(object sender, RoutedEventArgs e)
        {
            picked = (int)((RadioButton)e.OriginalSource).Tag;
            uxSizeText.Text = string.Format((string)FindResource("SizeText"), Math.Round(SrcWidth * 100 / picked), Math.Round(SrcHeight * 100 / picked));
        }

        // Only the user's click shows the preview, not the option checked on loading.
        private void Option_Click(object sender, RoutedEventArgs e)
        {
            previewText.FontSize = uxHeading.FontSize * picked / CurrentScale;
            PreviewWin.Left = SizingOptionsWindow.Left + SizingOptionsWindow.ActualWidth;
            PreviewWin.Top = SizingOptionsWindow.Top;
            PreviewWin.WindowState = WindowState.Normal;
            PreviewWin.Show();
        }

        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            Cfunction.SetDPIScaling(picked);
            MessageBox.Show((string)FindResource("SignOut"));
        }
    }
}
