/*
 * Adds new regular items: a valid name and price become a RegDB that is passed to
 * App.ViewModel.AddRegular and saved, and the boxes are cleared so another item can be entered
 * without leaving. The back key is held until the exit storyboard finishes, and its completion
 * goes back.
 */
using LocalDatabase.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace Personal_Expense_Dairy
{
    public partial class New_Regular : PhoneApplicationPage
    {
        public New_Regular()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            StoryboardIn.Begin();

        }
        /// <summary>
        /// The back press is cancelled, so only the storyboard's completion goes back.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            StoryboardOut.Begin();
            
        }

        private void optionButton_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));
        }
        
        private void regSubmitButton_Click(object sender, RoutedEventArgs e)
        {
            float price = 0;
            if (regNameBox.Text.Length > 0 && (float.TryParse(regPriceBox.Text, out price)))
            {
 
                try
                {
                    // The new ID is the current count of regular items, so with three items stored
                    // the new one gets 3.
                    RegDB r = new RegDB() { regItemID = App.ViewModel.regular.Count, regItemName = regNameBox.Text, price = price };

                    App.ViewModel.AddRegular(r);
                    App.ViewModel.SaveChangesToDB();
                    // The boxes are cleared only after the save succeeds, so an exception leaves
                    // the input in place for correction.
                    regNameBox.Text = "";
                    regPriceBox.Text = "";
                    errorBlock.Text = "";
                }

                catch (Exception ex)
                {
                    errorBlock.Text = "Error Inserting to DataBase" + ex.Message;
                }
            }
            else
            {
                // Only the first failing check gets a message, with the name checked before the
                // price.
                if (regNameBox.Text.Length == 0)
                    errorBlock.Text = "Enter Name correctly";
                else if (!float.TryParse(regPriceBox.Text, out price))
                    errorBlock.Text = "Enter Price correctly";
            }

        }

        private void StoryboardOut_Completed(object sender, EventArgs e)
        {
            // Without a back entry the page stays put after the animation.
            if (NavigationService.CanGoBack)
                NavigationService.GoBack();
        }
    }
}
