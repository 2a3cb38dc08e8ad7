/*
 * Shows and changes the sort settings held in App.ViewModel: sortOption is 0 for date, 1 for name
 * and 2 for price, and asc chooses ascending over descending order. Arrival selects the picker
 * items that match the current values, and each picker's selection writes its value back.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO.IsolatedStorage;
using System.Linq.Expressions;

namespace Personal_Expense_Dairy
{
    public partial class Options : PhoneApplicationPage
    {
        public Options()
        {
            InitializeComponent();
        }
        
        
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {


            // A sortOption outside 0 to 2 leaves the picker's selection as it was.
            if (App.ViewModel.sortOption == 2)
                sortOptionPicker.SelectedItem = price;
            else if (App.ViewModel.sortOption == 1)
                sortOptionPicker.SelectedItem = name;
            else if (App.ViewModel.sortOption == 0)
                sortOptionPicker.SelectedItem = date;

            if (!App.ViewModel.asc)
                sortOrderOptionPicker.SelectedItem = descending;
            else if (App.ViewModel.asc)
                sortOrderOptionPicker.SelectedItem = ascending;
            
        }
        
        private void sortOptionPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListPicker picker = sender as ListPicker;
            ListPickerItem item = picker.SelectedItem as ListPickerItem;

            // Items are matched by reference to the named picker items; any other item leaves the
            // setting unchanged.
            if (item == date)
                App.ViewModel.sortOption = 0;
            else if (item == name)
                App.ViewModel.sortOption = 1;
            else if (item == price)
                App.ViewModel.sortOption = 2;


        }

        private void sortOrderOptionPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListPicker picker = sender as ListPicker;
            ListPickerItem item = picker.SelectedItem as ListPickerItem;

            // The value is only set in the view model; this page calls no save.
            if (item == ascending)
                App.ViewModel.asc = true;
            else if (item == descending)
                App.ViewModel.asc = false;

        }
    }
}
