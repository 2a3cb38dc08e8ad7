/*
 * A page for choosing which records to view: all records, today, the current week, month, three
 * months or year, one picked date, or a range between two pickers. Each choice first asks the
 * shared view model to load the matching records, then sets option and starts StoryboardOut. The
 * storyboard's Completed handler calls navigate, which opens DisplayRecords or Options or goes
 * back, depending on option. Back and Options also install a slide-down fade-out transition before
 * leaving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace Personal_Expense_Dairy
{
    public class Recs : PhoneApplicationPage
    {
        internal System.Windows.Media.Animation.Storyboard StoryboardIn;
        internal System.Windows.Media.Animation.Storyboard StoryboardOut;
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.StackPanel TitlePanel;
        internal System.Windows.Controls.TextBlock ApplicationTitle;
        internal System.Windows.Controls.TextBlock PageTitle;
        internal System.Windows.Controls.Grid ContentPanel;
        internal System.Windows.Controls.Button todayButton;
        internal System.Windows.Controls.Button button;
        internal System.Windows.Controls.Button button1;
        internal System.Windows.Controls.Button button2;
        internal System.Windows.Controls.Button button3;
        internal System.Windows.Controls.Button partDateButton;
        internal Microsoft.Phone.Controls.DatePicker partDate;
        internal Microsoft.Phone.Controls.DatePicker custDate;
        internal System.Windows.Controls.Button button4;
        internal System.Windows.Controls.Button custDateButton;
        internal Microsoft.Phone.Shell.ApplicationBarIconButton optionButton;
        private bool _contentLoaded;
        
        public Recs()
        {
            
            InitializeComponent();
        }

        /// <summary>
        /// navigate reads this when StoryboardOut completes: 1 opens DisplayRecords, 2 opens
        /// Options and 3 goes back. Any other value does nothing.
        /// </summary>
        int option;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/Recs.xaml", System.UriKind.Relative));
            this.StoryboardIn = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardIn")));
            this.StoryboardOut = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardOut")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.ApplicationTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ApplicationTitle")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.todayButton = ((System.Windows.Controls.Button)(this.FindName("todayButton")));
            this.button = ((System.Windows.Controls.Button)(this.FindName("button")));
            this.button1 = ((System.Windows.Controls.Button)(this.FindName("button1")));
            this.button2 = ((System.Windows.Controls.Button)(this.FindName("button2")));
            this.button3 = ((System.Windows.Controls.Button)(this.FindName("button3")));
            this.partDateButton = ((System.Windows.Controls.Button)(this.FindName("partDateButton")));
            this.partDate = ((Microsoft.Phone.Controls.DatePicker)(this.FindName("partDate")));
            this.custDate = ((Microsoft.Phone.Controls.DatePicker)(this.FindName("custDate")));
            this.button4 = ((System.Windows.Controls.Button)(this.FindName("button4")));
            this.custDateButton = ((System.Windows.Controls.Button)(this.FindName("custDateButton")));
            this.optionButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("optionButton")));
        }

        /// <summary>
        /// Sets the same slide-down fade-out for both forward and backward out transitions, so
        /// leaving for Options and going back look alike. It is set just before StoryboardOut
        /// begins, so it applies to the navigation that follows.
        /// </summary>
        private void assignOutTransition()
        {
            NavigationOutTransition t = new NavigationOutTransition();
            t.Backward = new SlideTransition() { Mode = SlideTransitionMode.SlideDownFadeOut };
            t.Forward = new SlideTransition() { Mode = SlideTransitionMode.SlideDownFadeOut };
            TransitionService.SetNavigationOutTransition(this, t);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            StoryboardIn.Begin();
        }

        /// <summary>
        /// The back press is cancelled, so only the storyboard's completion goes back. Option 3
        /// calls GoBack only if the history still allows it.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            option = 3;
            assignOutTransition();
            StoryboardOut.Begin();
        }

        private void optionButton_Click(object sender, EventArgs e)
        {
            option = 2;
            assignOutTransition();
            StoryboardOut.Begin();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Loads the view model's collections from the database with no date argument, unlike
            // every other choice on this page.
            App.ViewModel.LoadCollectionsFromDatabse();
            option = 1;
            StoryboardOut.Begin();
        }

        private void todayButton_Click(object sender, RoutedEventArgs e)
        {
            // DateTime.Now.Date strips the time, so the call gets today at midnight; for example,
            // 15:30 becomes 00:00 of the same day.
            App.ViewModel.LoadDbDate(DateTime.Now.Date);
            option = 1;
            StoryboardOut.Begin();
        }

        private void partDateButton_Click(object sender, RoutedEventArgs e)
        {
            // partDate.Value is nullable. Its .Value gives the picked date, and .Date drops the
            // time.
            App.ViewModel.LoadDbDate(partDate.Value.Value.Date);
            option = 1;
            StoryboardOut.Begin();
        }

        private void custDateButton_Click(object sender, RoutedEventArgs e)
        {
            // The range runs from partDate, which the single-date choice also uses, to custDate.
            // Both ends are passed without their time of day.
            App.ViewModel.LoadDbDateRange(partDate.Value.Value.Date, custDate.Value.Value.Date);
            option = 1;
            StoryboardOut.Begin();
        }

        void navigate()
        {
            switch(option)
            {
                case 1:
                    NavigationService.Navigate(new Uri("/DisplayRecords.xaml", UriKind.Relative));
                    break;
                case 2:
                    NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));
                    break;
                case 3:
                    // GoBack runs only when there is history. Otherwise the page stays where it is
                    // after the animation.
                    if (NavigationService.CanGoBack)
                    {
                        NavigationService.GoBack();
                    }
                    break;
            }
        }

        private void button_Click_1(object sender, RoutedEventArgs e)
        {
            // The week, month, three-month and year choices all pass today's date, so the view
            // model method decides where each period starts and ends.
            App.ViewModel.LoadDbWeek(DateTime.Now.Date);
            option = 1;
            StoryboardOut.Begin();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            App.ViewModel.LoadDbMonth(DateTime.Now.Date);
            option = 1;
            StoryboardOut.Begin();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            App.ViewModel.LoadDb3Months(DateTime.Now.Date);
            option = 1;
            StoryboardOut.Begin();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            App.ViewModel.LoadDbYear(DateTime.Now.Date);
            option = 1;
            StoryboardOut.Begin();
        }

        private void StoryboardOut_Completed(object sender, EventArgs e)
        {
            navigate();
        }
    }
}
