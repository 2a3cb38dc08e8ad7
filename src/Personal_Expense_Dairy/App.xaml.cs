using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Data.Linq;
using LocalDatabase.Model;
using LocalDatabase.ViewModel;
namespace Personal_Expense_Dairy
{
    public class App : Application
    {
        
        /// <summary>
        /// Created once in the constructor and shared by every page through App.ViewModel.
        /// </summary>
        private static LocalDatabase.ViewModel.ToViewModel viewModel;
       
        public static ToViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Shows the frame rate counter only while a debugger is attached.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // The database file lives in isolated storage, and this one string is used both for
            // creating it and for the view model.
            string src = "Data Source=isostore:/Records.sdf";

            // A short-lived context is used only to make sure the database file exists before the
            // view model opens it.
            using (ToDataContext db = new ToDataContext(src))
            {
                if (!db.DatabaseExists())
                {
                    // Runs only on the first start, or when the file has been removed; existing
                    // data is never recreated.
                    db.CreateDatabase();
                    db.SubmitChanges();
                    

                }
            }

            // Must come after the existence check, because loading collections needs the tables to
            // be there.
            viewModel = new LocalDatabase.ViewModel.ToViewModel(src);
            
            viewModel.LoadCollectionsFromDatabse();
            // A fresh database is seeded with a single "None" regular item so the picker on the
            // new-record page always has an entry. New_Record treats this name as the signal to
            // clear its fields.
            if (viewModel.regular.Count == 0)
            {
                RegDB defReg = new RegDB() { regItemID = 0, regItemName = "None", price = 0, };
                viewModel.AddRegular(defReg);
                viewModel.SaveChangesToDB();
            }
        }

        
        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Breaks into the debugger only when one is attached; otherwise a failed navigation is
            // ignored.
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // The exception is not marked handled, so outside the debugger it still ends the app.
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // Guards against a second call, which would otherwise create a second frame.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new TransitionFrame();
            // The frame becomes the root visual only after the first navigation, which keeps the
            // splash screen up until then.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }



        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion

        /// <summary>
        /// Makes sure the App.xaml load happens only once.
        /// </summary>
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/App.xaml", System.UriKind.Relative));
        }
    }
}
