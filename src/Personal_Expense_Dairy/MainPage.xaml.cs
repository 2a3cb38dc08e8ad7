/*
 * A hub page that shows this month's and all-time expense totals and routes to the other pages.
 * Most button handlers store a destination code in option and start StoryboardOut. When that
 * storyboard completes, navigate reads option and opens the matching page, so the exit animation
 * plays before the page changes. Leaving the page saves pending view-model changes to the
 * database.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Personal_Expense_Dairy {
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage {
        /// <summary>
        /// Destination code read by navigate: 1 is Recs, 2 EditRegular, 3 New Record, 4 New
        /// Regular, 5 Options and 6 About. The default 0 matches no case, so it navigates nowhere.
        /// </summary>
        private int option;
        public MainPage()
        {
            InitializeComponent();
        }
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            App.ViewModel.SaveChangesToDB();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            StoryboardIn.Begin();
            // Both totals are recomputed on every arrival, so records added on other pages appear
            // when the user returns here.
            monthExpBlock.Text = App.ViewModel.expThisMonth(DateTime.Now).ToString();
            totalExpBlock.Text = App.ViewModel.totalExp().ToString();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            option = 1;
            StoryboardOut.Begin();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Opens the context menu that ContextMenuService attached to the tapped button instead
            // of navigating. The option field is left unchanged.
            Button sen = sender as Button;
            ContextMenu cm = ContextMenuService.GetContextMenu(sen);
            cm.IsOpen = true;

        }

        private void recItem_Click(object sender, RoutedEventArgs e)
        {
            option = 3;
            StoryboardOut.Begin();
        }

        private void regItem_Click(object sender, RoutedEventArgs e)
        {
            // Here option is set after Begin, which is fine because navigate reads it only in the
            // Completed handler, after this handler has returned.
            StoryboardOut.Begin();
            option = 4;
        }

        private void optionButton_Click(object sender, EventArgs e)
        {
            option = 5;
            StoryboardOut.Begin();
        }

        private void editRegButton_Click(object sender, RoutedEventArgs e)
        {
            option = 2;
            StoryboardOut.Begin();
        }

        void navigate()
        {
            switch (option)
            {
                case 1:
                    NavigationService.Navigate(new Uri("/Recs.xaml", UriKind.Relative));
                    break;
                case 2:
                    NavigationService.Navigate(new Uri("/EditRegular.xaml", UriKind.Relative));
                    break;
                case 3:
                    NavigationService.Navigate(new Uri("/New Record.xaml", UriKind.Relative));
                    break;
                case 4:
                    NavigationService.Navigate(new Uri("/New Regular.xaml", UriKind.Relative));
                    break;
                case 5:
                    NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));
                    break;
                case 6:
                    NavigationService.Navigate(new Uri("/AboutPage.xaml", UriKind.Relative));
                    break;
            }
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            option = 6;
            StoryboardOut.Begin();
        }

        private void StoryboardOut_Completed(object sender, EventArgs e)
        {
            navigate();
        }
    }
}
