#pragma warning disable 1591

namespace Personal_Expense_Dairy {
    
    
    /// <summary>
    /// Options
    /// </summary>
    public partial class Options : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.StackPanel TitlePanel;
        
        internal System.Windows.Controls.TextBlock ApplicationTitle;
        
        internal System.Windows.Controls.TextBlock PageTitle;
        
        internal System.Windows.Controls.Grid ContentPanel;
        
        internal Microsoft.Phone.Controls.ListPicker sortOptionPicker;
        
        internal Microsoft.Phone.Controls.ListPickerItem date;
        
        internal Microsoft.Phone.Controls.ListPickerItem name;
        
        internal Microsoft.Phone.Controls.ListPickerItem price;
        
        internal Microsoft.Phone.Controls.ListPicker sortOrderOptionPicker;
        
        internal Microsoft.Phone.Controls.ListPickerItem ascending;
        
        internal Microsoft.Phone.Controls.ListPickerItem descending;
        
        internal Microsoft.Phone.Shell.ApplicationBarIconButton optionButton;
        
        private bool _contentLoaded;

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/Options.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.ApplicationTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ApplicationTitle")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.sortOptionPicker = ((Microsoft.Phone.Controls.ListPicker)(this.FindName("sortOptionPicker")));
            this.date = ((Microsoft.Phone.Controls.ListPickerItem)(this.FindName("date")));
            this.name = ((Microsoft.Phone.Controls.ListPickerItem)(this.FindName("name")));
            this.price = ((Microsoft.Phone.Controls.ListPickerItem)(this.FindName("price")));
            this.sortOrderOptionPicker = ((Microsoft.Phone.Controls.ListPicker)(this.FindName("sortOrderOptionPicker")));
            this.ascending = ((Microsoft.Phone.Controls.ListPickerItem)(this.FindName("ascending")));
            this.descending = ((Microsoft.Phone.Controls.ListPickerItem)(this.FindName("descending")));
            this.optionButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("optionButton")));
        }
    }
}

#pragma warning restore 1591
