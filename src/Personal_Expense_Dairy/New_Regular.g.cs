#pragma warning disable 1591

namespace Personal_Expense_Dairy {
    
    
    /// <summary>
    /// New_Regular
    /// </summary>
    public partial class New_Regular : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Media.Animation.Storyboard StoryboardIn;
        
        internal System.Windows.Media.Animation.Storyboard StoryboardOut;
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.StackPanel TitlePanel;
        
        internal System.Windows.Controls.TextBlock ApplicationTitle;
        
        internal System.Windows.Controls.TextBlock PageTitle;
        
        internal System.Windows.Controls.Grid ContentPanel;
        
        internal System.Windows.Controls.TextBlock textBlock;
        
        internal System.Windows.Controls.TextBlock textBlock1;
        
        internal System.Windows.Controls.TextBox regNameBox;
        
        internal System.Windows.Controls.TextBox regPriceBox;
        
        internal System.Windows.Controls.Button regSubmitButton;
        
        internal System.Windows.Controls.TextBlock errorBlock;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/New%20Regular.xaml", System.UriKind.Relative));
            this.StoryboardIn = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardIn")));
            this.StoryboardOut = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardOut")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("TitlePanel")));
            this.ApplicationTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ApplicationTitle")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.textBlock = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock")));
            this.textBlock1 = ((System.Windows.Controls.TextBlock)(this.FindName("textBlock1")));
            this.regNameBox = ((System.Windows.Controls.TextBox)(this.FindName("regNameBox")));
            this.regPriceBox = ((System.Windows.Controls.TextBox)(this.FindName("regPriceBox")));
            this.regSubmitButton = ((System.Windows.Controls.Button)(this.FindName("regSubmitButton")));
            this.errorBlock = ((System.Windows.Controls.TextBlock)(this.FindName("errorBlock")));
            this.optionButton = ((Microsoft.Phone.Shell.ApplicationBarIconButton)(this.FindName("optionButton")));
        }
    }
}

#pragma warning restore 1591
