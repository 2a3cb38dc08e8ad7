/*
 * A row control that shows one record's name, price and short date next to a selection check box.
 * The four-argument constructor runs the parameterless one first, so the named elements are found
 * before it fills them. A static counter shared by all instances tracks check and uncheck events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Personal_Expense_Dairy
{
    public class RecordControl : UserControl
    {
        internal System.Windows.Controls.UserControl userControl;
        internal System.Windows.Media.Animation.Storyboard StoryboardIn;
        internal System.Windows.Media.Animation.Storyboard StoryboardOut;
        internal System.Windows.Controls.Grid LayoutRoot;
        internal Microsoft.Phone.Controls.WrapPanel wrapPanel;
        internal System.Windows.Controls.CheckBox selectBox;
        internal System.Windows.Controls.TextBlock nameBlock;
        internal System.Windows.Controls.TextBlock priceBlock;
        internal System.Windows.Controls.TextBlock dateBlock;
        private bool _contentLoaded;

        public int ID;
        /// <summary>
        /// Shared by every RecordControl: it goes up by 1 on each check and down by 1 on each
        /// uncheck. For example, checking three boxes and then unchecking one leaves 2.
        /// </summary>
        public static int count = 0;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/Personal_Expense_Dairy;component/RecordControl.xaml", System.UriKind.Relative));
            this.userControl = ((System.Windows.Controls.UserControl)(this.FindName("userControl")));
            this.StoryboardIn = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardIn")));
            this.StoryboardOut = ((System.Windows.Media.Animation.Storyboard)(this.FindName("StoryboardOut")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.wrapPanel = ((Microsoft.Phone.Controls.WrapPanel)(this.FindName("wrapPanel")));
            this.selectBox = ((System.Windows.Controls.CheckBox)(this.FindName("selectBox")));
            this.nameBlock = ((System.Windows.Controls.TextBlock)(this.FindName("nameBlock")));
            this.priceBlock = ((System.Windows.Controls.TextBlock)(this.FindName("priceBlock")));
            this.dateBlock = ((System.Windows.Controls.TextBlock)(this.FindName("dateBlock")));
        }

        public RecordControl()
        {
            InitializeComponent();
            this.Visibility = Visibility.Visible;
        }

        public RecordControl(int id, string name, float price, DateTime date)
            : this()
        {
            // InitializeComponent, called by the chained constructor, has set this flag by this
            // point. That is why the block can rely on the named text blocks.
            if (_contentLoaded)
            {
                ID = id;
                nameBlock.Text = name;
                priceBlock.Text = price.ToString();
                dateBlock.Text = date.ToShortDateString();
            } 
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            // Each text block gets a quarter of the panel's laid-out width, so a 400-pixel panel
            // gives 100 each. Three quarters go to the blocks in total.
            nameBlock.Width = wrapPanel.ActualWidth / 4;
            priceBlock.Width = wrapPanel.ActualWidth / 4;
            dateBlock.Width = wrapPanel.ActualWidth / 4;
        }

        private void selectBox_Checked(object sender, RoutedEventArgs e)
        {
            count++;
        }

        private void selectBox_Unchecked(object sender, RoutedEventArgs e)
        {
            count--;
        }



      
    }
}
