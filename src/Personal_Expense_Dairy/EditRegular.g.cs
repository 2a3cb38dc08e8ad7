#pragma warning disable 1591

namespace Personal_Expense_Dairy {
    
    
    /// <summary>
    /// EditRegular
    /// </summary>
    public partial class EditRegular : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.DataTemplate PickerFullModeItemTemplate;
        
        internal System.Windows.Media.Animation.Storyboard StoryboardIn;
        
        internal System.Windows.Media.Animation.Storyboard StoryboardOut;
        
        internal Microsoft.Phone.Shell.ApplicationBarIconButton optionButton;
        
        internal Microsoft.Phone.Shell.ApplicationBarIconButton cancelButton;
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.StackPanel TitlePanel;
        
        internal System.Windows.Controls.TextBlock ApplicationTitle;
        
        internal System.Windows.Controls.TextBlock PageTitle;
        
        internal System.Windows.Controls.Grid ContentPanel;
        
        internal System.Windows.Controls.TextBlock textBlock1;
        
        internal System.Windows.Controls.TextBlock textBlock2;
        
        internal System.Windows.Controls.TextBox regNameBox;
        
        internal System.Windows.Controls.TextBox regPriceBox;
        
        internal System.Windows.Controls.Button updateButton;
        
        internal System.Windows.Controls.TextBlock textBlock;
        
        internal System.Windows.Controls.StackPanel stackPanel;
        
        internal Microsoft.Phone.Controls.ListPicker regItemPicker;
        
        internal System.Windows.Controls.TextBlock errorBlock;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/EditRegular.xaml", System.UriKind.Relative));
            this.PickerFullModeItemTemplate = ((System.Windows.DataTemplate)(this.FindName("PickerFullModeItemTemplate")));
            this.StoryboardIn = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardIn")));
            this.StoryboardOut = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardOut")));
            this.optionButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("optionButton")));
            this.cancelButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("cancelButton")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.ApplicationTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ApplicationTitle")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.textBlock1 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock1")));
            this.textBlock2 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock2")));
            this.regNameBox = ((System.Windows.Controls.TextBox)(this.FindName("regNameBox")));
            this.regPriceBox = ((System.Windows.Controls.TextBox)(this.FindName("regPriceBox")));
            this.updateButton = ((System.Windows.Controls.Button)(this.FindName("updateButton")));
            this.textBlock = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock")));
            this.stackPanel = ((System.Windows.Controls.StackPanel)(this.FindName("stackPanel")));
            this.regItemPicker = ((Microsoft.Phone.Controls.ListPicker)(this.FindName("regItemPicker")));
            this.errorBlock = ((System.Windows.Controls.TextBlock)(this.FindName("errorBlock")));
        }
    }
}

#pragma warning restore 1591
