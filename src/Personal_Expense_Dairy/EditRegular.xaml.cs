/*
 * Edits a saved regular item: the picker lists the items in App.ViewModel.regular, choosing one
 * fills the name and price boxes, and update writes them back to that entry and saves. Leaving
 * through update, cancel or the back key plays the exit storyboard first, and its completion
 * navigates back. Changes are also saved whenever the page is left.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO.IsolatedStorage;
using System.Linq.Expressions;
using LocalDatabase.Model;

namespace Personal_Expense_Dairy
{
    public partial class EditRegular : PhoneApplicationPage
    {
        public EditRegular()
        {
            InitializeComponent();

            
            int i = 0;

            // Items are added in list order, so the picker's SelectedIndex doubles as an index
            // into App.ViewModel.regular; the list is read only here, so items added after the
            // page is created don't appear.
            while (i < App.ViewModel.regular.Count)
            {
                   regItemPicker.Items.Add(App.ViewModel.regular[i].regItemName);
                i++;
            }
        }
        /// <summary>
        /// Set by the selection handler and used by update to choose the entry to overwrite.
        /// </summary>
        private int index;
        private void optionButton_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            StoryboardIn.Begin();
        }
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            App.ViewModel.SaveChangesToDB();
        }
        /// <summary>
        /// Index 0, the "None" seed item, clears the boxes, as on the new record page, so an update
        /// cannot copy another item's values into regular[0].
        /// </summary>
        private void regItemPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            index = regItemPicker.SelectedIndex;
            if (index != 0)
            {
                regNameBox.Text = App.ViewModel.regular[index].regItemName;
                regPriceBox.Text = Convert.ToString(App.ViewModel.regular[index].price);
            }
            else
            {
                regNameBox.Text = "";
                regPriceBox.Text = "";
            }
        }

        private void updateButton_Click(object sender, RoutedEventArgs e)
        {
            float price = 0;
            if (regNameBox.Text.Length > 0 && (float.TryParse(regPriceBox.Text, out price)))
            {
                
                try
                {

                    // Overwrites the entry the last selection or tap pointed at, only after both
                    // the name and the price have passed their checks.
                    App.ViewModel.regular[index].regItemName = regNameBox.Text;
                    App.ViewModel.regular[index].price = price;
                    App.ViewModel.SaveChangesToDB();
                    errorBlock.Text = "";
                    // The page leaves only when the storyboard completes; on an exception the
                    // error is shown and the user stays.
                    StoryboardOut.Begin();
                }

                catch (Exception ex)
                {
                    errorBlock.Text = "Error Inserting to DataBase" + ex.Message;
                }
            }
            else
            {
                if (regNameBox.Text.Length == 0)
                    errorBlock.Text = "Enter Name correctly";
                else if (!float.TryParse(regPriceBox.Text, out price))
                    errorBlock.Text = "Enter Price correctly";
            }
        }
        
        private void navigate()
        {
            // With no back entry the page stays put after the animation.
            if (NavigationService.CanGoBack)
                NavigationService.GoBack();
        }
    
        /// <summary>
        /// The back press is cancelled; the exit storyboard's completion goes back.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            StoryboardOut.Begin();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            StoryboardOut.Begin();
        }

        /// <summary>
        /// Rerunning the selection logic on tap refills the boxes from the chosen item, discarding
        /// typed edits, even when the selection itself doesn't change.
        /// </summary>
        private void regItemPicker_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            regItemPicker_SelectionChanged(null, null);
        }

        private void StoryboardOut_Completed(object sender, EventArgs e)
        {
            navigate();
        }
    }
}
