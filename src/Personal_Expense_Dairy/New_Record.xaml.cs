/*
 * A page for entering one expense record. Picking a regular item prefills the name and price
 * fields. Submitting validates both fields, adds a RecordDB to the shared view model and saves it
 * at once. Back is intercepted so the exit storyboard plays, and its completion performs the
 * GoBack. Leaving the page saves pending changes again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using LocalDatabase.Model;
namespace Personal_Expense_Dairy
{
    public class New_Record : PhoneApplicationPage
    {
        internal System.Windows.DataTemplate PickerFullModeItemTemplate;
        internal System.Windows.Media.Animation.Storyboard StoryboardIn;
        internal System.Windows.Media.Animation.Storyboard StoryboardOut;
        internal System.Windows.Controls.Grid LayoutRoot;
        internal System.Windows.Controls.StackPanel TitlePanel;
        internal System.Windows.Controls.TextBlock ApplicationTitle;
        internal System.Windows.Controls.TextBlock PageTitle;
        internal System.Windows.Controls.Grid ContentPanel;
        internal System.Windows.Controls.TextBlock textBlock1;
        internal System.Windows.Controls.TextBlock textBlock2;
        internal System.Windows.Controls.TextBlock textBlock3;
        internal System.Windows.Controls.Button submitRecButton;
        internal System.Windows.Controls.TextBox recordName;
        internal System.Windows.Controls.TextBox recordPrice;
        internal Microsoft.Phone.Controls.DatePicker recordDate;
        internal System.Windows.Controls.TextBlock textBlock;
        internal Microsoft.Phone.Controls.ListPicker regItemPicker;
        internal System.Windows.Controls.TextBlock errorBlock;
        internal Microsoft.Phone.Shell.ApplicationBarIconButton optionButton;
        private bool _contentLoaded;
        
        public New_Record()
        {
            InitializeComponent();
            // The picker is bound to the view model's regular collection, which the App
            // constructor seeds with a "None" entry when it is empty.
            regItemPicker.ItemsSource = App.ViewModel.regular;
           
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/New%20Record.xaml", System.UriKind.Relative));
            this.PickerFullModeItemTemplate = ((System.Windows.DataTemplate)(this.FindName("PickerFullModeItemTemplate")));
            this.StoryboardIn = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardIn")));
            this.StoryboardOut = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardOut")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.ApplicationTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ApplicationTitle")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.textBlock1 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock1")));
            this.textBlock2 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock2")));
            this.textBlock3 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock3")));
            this.submitRecButton = ((System.Windows.Controls.Button)(this.FindName("submitRecButton")));
            this.recordName = ((System.Windows.Controls.TextBox)(this.FindName("recordName")));
            this.recordPrice = ((System.Windows.Controls.TextBox)(this.FindName("recordPrice")));
            this.recordDate = ((Microsoft.Phone.Controls.DatePicker)(this.FindName("recordDate")));
            this.textBlock = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock")));
            this.regItemPicker = ((Microsoft.Phone.Controls.ListPicker)(this.FindName("regItemPicker")));
            this.errorBlock = ((System.Windows.Controls.TextBlock)(this.FindName("errorBlock")));
            this.optionButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("optionButton")));
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            StoryboardIn.Begin();
            
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the immediate back navigation. StoryboardOut_Completed goes back
            // once the animation ends.
            e.Cancel = true;
            StoryboardOut.Begin();
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            App.ViewModel.SaveChangesToDB();
        }

        private void optionButton_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));
        }

        private void submitRecButton_Click(object sender, RoutedEventArgs e)
        {
            float n;
            // Both conditions must hold: the name must be non-empty and float.TryParse must accept
            // the price. For example, "12.5" passes while "abc" or an empty box fails.
            if ((recordName.Text.Length > 0)&&(float.TryParse(recordPrice.Text,out n)))
            {
                try
                {
                    // The new ID is one more than the count of loaded records, so with 4 records
                    // the new one gets itemID 5. recordDate.Value is a nullable DateTime, and
                    // .Date drops the time of day.
                    RecordDB rec = new RecordDB()
                    {
                        itemID = App.ViewModel.records.Count + 1,
                        itemName = recordName.Text,
                        price = n,
                        date = recordDate.Value.Value.Date,
                    };
                    App.ViewModel.AddRecord(rec);
                    // The fields are cleared only after both the add and the save succeed. If
                    // either call throws, the user's input stays on screen and the catch shows the
                    // message.
                    App.ViewModel.SaveChangesToDB();
                    recordName.Text = "";
                    recordPrice.Text = "";
                    errorBlock.Text = "";
                }
                catch (Exception ex)
                {
                    errorBlock.Text = "Error Inserting to Database " + ex.Message ;
                }
            }
            else
            {
                // The name is checked first, so when both fields are wrong only the name message
                // appears.
                if (recordName.Text.Length <= 0)
                {
                    errorBlock.Text = "Enter Name correctly";
                }
                else if (!float.TryParse(recordPrice.Text, out n))
                {
                    errorBlock.Text = "Enter Price correctly";
                }
            }
           
            
        }

        private void regItemPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RegDB regItem = (RegDB)regItemPicker.SelectedItem;
            // Selecting the "None" entry clears both fields instead of copying its name and zero
            // price into them.
            if (regItem.regItemName != "None")
            {
                recordName.Text = regItem.regItemName;
                recordPrice.Text = regItem.price.ToString();
            }else
            {
                recordName.Text = "";
                recordPrice.Text = "";
            }
            
        }

        private void regItemPicker_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // A tap reapplies the current selection, so picking the item that is already selected
            // still refills the fields. The null arguments are not read.
            regItemPicker_SelectionChanged(null, null);
        }

        private void StoryboardOut_Completed(object sender, EventArgs e)
        {
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
        }
    }
}
