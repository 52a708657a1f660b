/*
 * Sets up the application. The constructor hooks the unhandled-exception handler, turns on the
 * frame-rate counter when a debugger is attached, loads the XAML and then builds the root frame.
 * The frame becomes the root visual only after its first navigation, and the handler that does
 * this then removes itself. The lifecycle handlers are empty, and the failure handlers only break
 * into an attached debugger.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace JumpListWithLargeData
{
    public partial class App : Application
    {
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Set once InitializePhoneApplication has run, so a second call returns without creating
        /// another frame or adding the handlers again.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        public App()
        {
            UnhandledException += Application_UnhandledException;

            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            InitializeComponent();

            InitializePhoneApplication();

        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
    
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
   
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
         
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
         
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }
        
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;
            
            RootFrame = new PhoneApplicationFrame();
            // Only hooked here; the first Navigated event finishes the setup in
            // CompleteInitializePhoneApplication.
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }
        
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Showing the frame is put off until it has navigated, so the page exists before it
            // becomes visible.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Unhooked so that later navigations do not reassign the root visual.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}
