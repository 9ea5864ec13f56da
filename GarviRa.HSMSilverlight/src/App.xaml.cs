/*
 * Starts the application with an Index page as its root visual. When no debugger is attached, it
 * sends any unhandled exception to the hosting web page as a JavaScript error instead of letting
 * it end the application.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Browser;

namespace GarviRa.HSMSilverlight
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new Index();
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {

            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // Marking the exception handled keeps the application running. The report is
                // queued on the dispatcher, so it runs after this handler returns.
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF pairs become a literal backslash-n,
                // so the message stays inside the one-line JavaScript string literal built below.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", "\\n");
                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
