/*
 * Lists the stored expense records as a header row plus one RecordControl per record, and lets the
 * user delete the checked rows or open one checked row for editing. Each arrival clears the panel
 * and rebuilds it from App.ViewModel.records, so the rows reflect the view model after an edit or
 * delete. The record to edit is passed through the static EditRecord.ID, and pending view model
 * changes are saved whenever the user leaves.
 */
using LocalDatabase.Model;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Personal_Expense_Dairy
{
    public partial class DisplayRecords : PhoneApplicationPage, INotifyPropertyChanged
    {

        /// <summary>
        /// Mirrors the rows in displayStack, header included, in the same order; delete removes
        /// each row from both so they stay in step.
        /// </summary>
        private ObservableCollection<RecordControl> recordList;

        public DisplayRecords()
        {
            InitializeComponent();
            recordList = new ObservableCollection<RecordControl>();
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        #endregion
        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            App.ViewModel.SaveChangesToDB();
            
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Clears any ID left from an earlier edit; the edit button sets it again before
            // navigating.
            EditRecord.ID = 0;
            if (e.NavigationMode == System.Windows.Navigation.NavigationMode.Back)
                NotifyPropertyChanged("Expense");
            // The panel is rebuilt rather than appended to, because reset clears it first; without
            // that clear, rows would be duplicated on each return.
            reset();
        }
        private void ContentPanel_Loaded(object sender, RoutedEventArgs e)
        {
            
            initialize();
            
            // Records with a null itemName get no row.
            foreach (RecordDB record in App.ViewModel.records)
            {
                    if(record.itemName!=null)
                    {
                        RecordControl record1 = new RecordControl();
                        record1.ID = record.itemID;
                        record1.nameBlock.Text = record.itemName;
                        record1.priceBlock.Text = Convert.ToString(record.price);
                        record1.dateBlock.Text = record.date.ToShortDateString();

                        recordList.Add(record1);
                        this.displayStack.Children.Add(recordList.Last());
                        record1.StoryboardIn.Begin();
                    }
            }
        }
        private void deleteButton_Click(object sender, EventArgs e)
        {
             if (RecordControl.count > 0)
             {
                // Walks a copy made by ToList, because removing from recordList while enumerating
                // it directly would throw.
                foreach (RecordControl con in recordList.ToList())
                {
                    if (con.selectBox.IsChecked.Value)
                    {
                        // The shared count is set to zero for each checked row removed, so no
                        // selection is counted after the deletion.
                        RecordControl.count = 0;
                        App.ViewModel.DeleteRecord(con.ID);
                        this.displayStack.Children.Remove(con);
                        recordList.Remove(con);
                    }
                }
            }
             else
             {
                 MessageBox.Show("Select atleast one expense to delete");
             }
        }

        private void editButton_Click(object sender, System.EventArgs e)
        {

            RecordControl edit = new RecordControl();
            // Every child is a RecordControl, so the cast holds; if several rows are checked the
            // last one wins here, and the count check below rejects that case.
            foreach (RecordControl con in displayStack.Children)
            {
                if (con.selectBox.IsChecked.Value)
                {
                    EditRecord.ID = con.ID;
                    edit = con;
                }


                
            }
            if (RecordControl.count == 1)
            {
                edit.selectBox.IsChecked = false;
                NavigationService.Navigate(new Uri("/EditRecord.xaml", UriKind.Relative));
            }
            else if (RecordControl.count > 1)
                MessageBox.Show("Only one expense can be edited at a time!");
            else
                MessageBox.Show("Select at least one expense to edit");
        }

        /// <summary>
        /// Builds the header row with its check box disabled and puts it first in both recordList
        /// and displayStack.
        /// </summary>
        private void initialize()
        {
            RecordControl init = new RecordControl();
            init.nameBlock.Text = "Name";
            init.priceBlock.Text = "Price";
            init.dateBlock.Text = "Date";
            init.selectBox.IsEnabled = false;
            init.Visibility = Visibility.Visible;
            recordList.Add(init);
            this.displayStack.Children.Add(init);
            recordList.Last().StoryboardIn.Begin();
            
        }
        private void reset()
        {
            this.displayStack.Children.Clear();
            recordList.Clear();
            // The null arguments are harmless because ContentPanel_Loaded never reads sender or
            // args.
            ContentPanel_Loaded(null,null);
        }
    }
}
