/*
 * An About page that plays StoryboardIn on arrival and StoryboardRun when the image handler fires.
 * It plays StoryboardOut when Back is pressed. Its named elements are looked up by
 * InitializeComponent after the page markup loads.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace Personal_Expense_Dairy
{
    public class AboutPage : PhoneApplicationPage
    {
        internal System.Windows.Media.Animation.Storyboard StoryboardIn;
        internal System.Windows.Media.Animation.Storyboard StoryboardRun;
        internal System.Windows.Media.Animation.Storyboard StoryboardOut;
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.StackPanel TitlePanel;
        internal System.Windows.Controls.TextBlock ApplicationTitle;
        internal System.Windows.Controls.TextBlock PageTitle;
        internal System.Windows.Controls.Grid ContentPanel;
        internal System.Windows.Controls.TextBlock versionBlock;
        internal System.Windows.Controls.TextBlock textBlock;
        internal System.Windows.Controls.TextBlock textBlock1;
        private bool _contentLoaded;

        public AboutPage()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/AboutPage.xaml", System.UriKind.Relative));
            this.StoryboardIn = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardIn")));
            this.StoryboardRun = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardRun")));
            this.StoryboardOut = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardOut")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.ApplicationTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ApplicationTitle")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.versionBlock = ((System.Windows.Controls.TextBlock)(this.FindName("versionBlock")));
            this.textBlock = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock")));
            this.textBlock1 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock1")));
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            StoryboardIn.Begin();
        }

        /// <summary>
        /// Back is not cancelled here, so the default back navigation still happens. StoryboardRun
        /// is stopped first so that only StoryboardOut plays while the page leaves.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            StoryboardRun.Stop();
            StoryboardOut.Begin();
        }

        private void imageEasteregg_Click(object sender, EventArgs e)
        {
            StoryboardRun.Begin();
        }

        /// <summary>
        /// Goes back only when the frame has history, because GoBack with an empty back stack
        /// throws.
        /// </summary>
        private void back_Click(object sender, EventArgs e)
        {
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
        }
    }
}
