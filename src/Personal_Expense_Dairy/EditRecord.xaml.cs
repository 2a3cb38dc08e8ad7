/*
 * Edits one expense record chosen on the list page, identified by the static ID that the list page
 * sets before navigating here. On arrival the record's fields are copied into the form and its
 * position in App.ViewModel.records is kept, so submit writes back to that same entry and saves.
 * The exit storyboard's completion then returns to the previous page, and ID is cleared on every
 * departure.
 */
using LocalDatabase.Model;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace Personal_Expense_Dairy
{
    public partial class EditRecord : PhoneApplicationPage
    {
        public static int ID;
        /// <summary>
        /// Position in App.ViewModel.records of the record being edited; if no record matches ID it
        /// keeps its earlier value, which is 0 on a new page.
        /// </summary>
        private int index;
        public EditRecord()
        {
            InitializeComponent();
        }
        


        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            App.ViewModel.SaveChangesToDB();
            ID = 0;
            
        }
        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            ID = 0;

        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            StoryboardIn.Begin();
            foreach (RecordDB record in App.ViewModel.records)
            {
                if (ID == record.itemID)
                {
                    // If several records share the ID, the last one found is the one edited.
                    index = App.ViewModel.records.IndexOf(record);
                    recordName.Text = record.itemName;
                    recordPrice.Text = Convert.ToString(record.price);
                    recordDate.Value = record.date;
                }
            }
        }

        private void optionButton_Click(object sender, System.EventArgs e)
        {

            NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));
        }

        private void submitRecButton_Click(object sender, RoutedEventArgs e)
        {
            float price = 0;
            // Both checks must pass before anything is written; for example "12.5" parses to 12.5,
            // while "abc" or an empty name shows an error and changes nothing.
            if (recordName.Text.Length > 0 && float.TryParse(recordPrice.Text, out price))
            {
                try
                {
                    App.ViewModel.records[index].itemName = recordName.Text;
                    App.ViewModel.records[index].price = price;
                    // Taking .Date keeps only the day and drops the time part.
                    App.ViewModel.records[index].date = recordDate.Value.Value.Date;
                    App.ViewModel.SaveChangesToDB();
                    errorBlock.Text = "";
                    StoryboardOut.Begin();
                }

                catch (Exception ex)
                {
                    errorBlock.Text = "Error Inserting to Database " + ex.Message;
                }
            }
            else
            {
                // The name error takes priority, so only one message shows at a time.
                if (recordName.Text.Length == 0)
                    errorBlock.Text = "Enter Name correctly";
                else if (!float.TryParse(recordPrice.Text, out price))
                    errorBlock.Text = "Enter Price correctly";
            }

        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            StoryboardOut.Begin();
        }

        private void StoryboardOut_Completed(object sender, EventArgs e)
        {
            if (NavigationService.CanGoBack)
                NavigationService.GoBack();
        }
    }
}
