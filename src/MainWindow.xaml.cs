/*
 * Sets up the main window: it exits if another copy is already running, switches to Chinese
 * strings when the UI culture calls for it, and sizes itself from the primary screen. SizeChange
 * runs from the constructor, after the first render, and on each user preference change, and
 * passes the screen's pixel size to uxControlDpiUC. When the window loads, it keeps one of three
 * merged resource dictionaries, chosen from the Cfunction results. Closing the window shuts down
 * the whole application.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using System.Threading;
using System.Reflection;
using System.IO;

using System.Globalization;

using System.Windows.Forms;


namespace jDPIScaling
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the named mutex created by IsAlreadyRunning.
        /// </summary>
        static Mutex mutex;
        
        public MainWindow()
        {

            // A second instance closes and shuts down before InitializeComponent, so none of the
            // setup below runs for it.
            if (IsAlreadyRunning)
            {
                this.Close();
                App.Current.Shutdown();
                return;
            }
            
            
            InitializeComponent();
            string cultureName = CultureInfo.CurrentUICulture.Name;
            string[] nameArray = cultureName.Split('-');
            // Only the second part of the culture name is checked, so "zh-TW" and "zh-Hant-HK"
            // give "tw", "zh-CN" gives "cn", and any other culture keeps the default strings.
            if("zh"== nameArray[0] && nameArray.Length > 1) //如果系統語言為中文
            {
                if(nameArray[1]=="TW" || nameArray[1] == "Hant")//如果系統語言為中文繁體
                {
                    changeLanguage("tw");
                }
                else if(nameArray[1] == "CN")//如果系統語言為中文簡體
                {
                    changeLanguage("cn");
                }
            }
            
            uxBackgroundGrid.MouseLeftButtonDown += uxBackgroundGrid_MouseLeftButtonDown;
            uxCloseButton.Click += uxCloseButton_Click;
            uxMinButton.Click += uxMinButton_Click;

            this.ContentRendered += new EventHandler(MainWindow_ContentRendered);
            this.Closed += new EventHandler(MainWindow_Closed);

            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(SystemEvents_UserPreferenceChanged);

            SizeChange();
        }

        void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            SizeChange();
        }

        void MainWindow_ContentRendered(object sender, EventArgs e)
        {
            // The control gets this window only after the first render.
            uxControlDpiUC.SizingOptionsWindow = this;
            SizeChange();
        }

        private void uxBackgroundGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left button is no longer down, so its exceptions are
            // ignored.
            this.OnMouseLeftButtonDown(e);
            try
            {
                this.DragMove();
            }
            catch
            {
            }
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            App.Current.Shutdown();
        }

        private void uxMinButton_Click(object sender, RoutedEventArgs e)
        {
            // The control's preview window is minimized along with this one.
            uxControlDpiUC.PreviewWin.WindowState = System.Windows.WindowState.Minimized;
            WindowState = System.Windows.WindowState.Minimized;

        }

        private void uxCloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Loads "Lang/tw.xaml" or "Lang/cn.xaml" from the application's resources.
        /// </summary>
        private void changeLanguage(string language)
        {
            // Merged after the English strings, so its keys take their place.
            App.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("Lang/" + language + ".xaml", UriKind.Relative) });
        }

        
        private void SizeChange()
        {
            // get screen size
            double screenWidth;
            double screenHeight;
            double GlobalScreenWidth;
            double GlobalScreenHeight;
            double ScaleX;
            double ScaleY;

            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            GlobalScreenWidth = SystemParameters.PrimaryScreenWidth;
            GlobalScreenHeight = SystemParameters.PrimaryScreenHeight;
            // ScaleX is physical pixels per WPF unit, e.g. 2880 pixels at 200% scaling gives
            // PrimaryScreenWidth 1440, so ScaleX is 2.
            ScaleX = screenWidth / GlobalScreenWidth;
            ScaleY = screenHeight / GlobalScreenHeight;

            // The window takes the same share of the screen at any resolution: in that example the
            // width is 1460 * (2880 / 2880) / 2 = 730 units, which is 1460 pixels, about half of
            // 2880.
            this.Width = 1460 * (screenWidth / 2880) / ScaleX;
            this.Height = 780 * (screenHeight / 1620) / ScaleY;
            uxControlDpiUC.SrcWidth = screenWidth;
            uxControlDpiUC.SrcHeight = screenHeight;
            
        }

        private static bool IsAlreadyRunning
        {
            get
            {
                string strLoc = Assembly.GetExecutingAssembly().Location;
                FileSystemInfo fileInfo = new FileInfo(strLoc);
                string sExeName = fileInfo.Name;
                bool bCreatedNew;

                // The "Local\" prefix limits the mutex to the current session, and the
                // executable's file name is its key. If the mutex is new, the ownership taken here
                // is given back at once, and the result is true only when the mutex already
                // existed.
                mutex = new Mutex(true, "Local\\" + sExeName, out bCreatedNew);
                if (bCreatedNew)
                    mutex.ReleaseMutex();

                return !bCreatedNew;
            }
        }

        private void uxControlDpiUC_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Window_load(object sender, RoutedEventArgs e)
        {
            if (Cfunction.CheckOBM())
            {
                if (Cfunction.GetMarketingName().IndexOf("G") == 0 || (Cfunction.GetMarketingName().ToUpper().Contains("VORTEX")))
                {
                    // Three dictionaries must be present; the higher index goes first so that the
                    // lower one still points at the same entry. This branch keeps index 0, the "W"
                    // branch keeps index 2, and every other case keeps index 1.
                    this.Resources.MergedDictionaries.RemoveAt(2);
                    this.Resources.MergedDictionaries.RemoveAt(1);
                }
                else if (Cfunction.GetMarketingName().IndexOf("W") == 0)
                {
                    this.Resources.MergedDictionaries.RemoveAt(1);
                    this.Resources.MergedDictionaries.RemoveAt(0);
                }
                else
                {
                    this.Resources.MergedDictionaries.RemoveAt(2);
                    this.Resources.MergedDictionaries.RemoveAt(0);
                }

            }
            else
            {
                this.Resources.MergedDictionaries.RemoveAt(2);
                this.Resources.MergedDictionaries.RemoveAt(0);
            }
        }




    }
}
