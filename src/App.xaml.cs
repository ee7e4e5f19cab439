using System;
using System.Windows;
using System.Threading;


namespace jDPIScaling
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public class App : Application
    {
        private Mutex _instanceMutex;
        private bool _contentLoaded;

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
            if (_instanceMutex != null)
                _instanceMutex.ReleaseMutex();

        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if ((_contentLoaded == true))
            {
                return;
            }
            _contentLoaded = true;
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
            System.Uri resourceLocater = new System.Uri("/Sizing Options;component/app.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.STAThread()]
        public static void Main()
        {
            jDPIScaling.App app = new jDPIScaling.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
