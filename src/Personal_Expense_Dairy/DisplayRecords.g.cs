#pragma warning disable 1591

namespace Personal_Expense_Dairy {
    
    
    /// <summary>
    /// DisplayRecords
    /// </summary>
    public partial class DisplayRecords : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.StackPanel TitlePanel;
        
        internal System.Windows.Controls.TextBlock ApplicationTitle;
        
        internal System.Windows.Controls.TextBlock PageTitle;
        
        internal System.Windows.Controls.Grid ContentPanel;
        
        internal System.Windows.Controls.StackPanel displayStack;
        
        internal Microsoft.Phone.Shell.ApplicationBarIconButton deleteButton;
        
        internal Microsoft.Phone.Shell.ApplicationBarIconButton editButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/DisplayRecords.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.ApplicationTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ApplicationTitle")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.displayStack = ((System.Windows.Controls.StackPanel)(this.FindName("displayStack")));
            this.deleteButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("deleteButton")));
            this.editButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("editButton")));
        }
    }
}

#pragma warning restore 1591
