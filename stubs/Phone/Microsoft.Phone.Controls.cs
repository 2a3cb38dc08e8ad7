// Stand-in for the Windows Phone SDK's and the phone toolkit's Microsoft.Phone.Controls: the frame that
// navigates between pages, the page, and the toolkit controls that the app names. Headless; transitions
// only hold their values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<Page> history = new Stack<Page>();

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return history.Count > 0; }
        }

        /// <summary>
        /// Shows a new instance of the page class that the named view's x:Class gives.
        /// </summary>
        public bool Navigate(Uri source)
        {
            System.Reflection.Assembly app = Application.Current.GetType().Assembly;
            XElement view = Xaml.Read(app, source.OriginalString);
            if (view == null)
            {
                if (NavigationFailed != null)
                {
                    NavigationFailed(this, new NavigationFailedEventArgs());
                }
                return false;
            }
            Page from = Content as Page;
            if (from != null)
            {
                // Setting Cancel on these args has no effect here; on the phone it stops the
                // navigation.
                from.OnNavigatingFrom(new NavigatingCancelEventArgs());
            }
            Page to = (Page)Activator.CreateInstance(Xaml.ClassOf(app, view));
            if (from != null)
            {
                history.Push(from);
            }
            Show(from, to, NavigationMode.New);
            return true;
        }

        /// <summary>
        /// Returns to the same earlier page instance.
        /// </summary>
        public void GoBack()
        {
            Page from = (Page)Content;
            // Cancel is ignored here too, so the back navigation always goes ahead.
            from.OnNavigatingFrom(new NavigatingCancelEventArgs());
            Show(from, history.Pop(), NavigationMode.Back);
        }

        private void Show(Page from, Page to, NavigationMode mode)
        {
            NavigationEventArgs e = new NavigationEventArgs(mode);
            Content = to;
            to.NavigationService = new NavigationService(this);
            if (from != null)
            {
                from.OnNavigatedFrom(e);
            }
            to.OnNavigatedTo(e);
            if (Navigated != null)
            {
                Navigated(this, e);
            }
        }
    }

    public class TransitionFrame : PhoneApplicationFrame
    {
    }

    public class PhoneApplicationPage : Page
    {
        public ApplicationBar ApplicationBar { get; set; }

        protected internal virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }
    }

    public class WrapPanel : Panel
    {
    }

    public class MenuItem : Control
    {
        public object Header { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            if (Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }

    public class ContextMenu : FrameworkElement
    {
        /// <summary>
        /// While open, the phone host shows the items.
        /// </summary>
        public bool IsOpen { get; set; }

        public List<object> Items { get; } = new List<object>();
    }

    public static class ContextMenuService
    {
        private static readonly ConditionalWeakTable<DependencyObject, ContextMenu> menus = new ConditionalWeakTable<DependencyObject, ContextMenu>();

        public static ContextMenu GetContextMenu(DependencyObject element)
        {
            ContextMenu menu;
            menus.TryGetValue(element, out menu);
            return menu;
        }

        public static void SetContextMenu(DependencyObject element, ContextMenu value)
        {
            menus.AddOrUpdate(element, value);
        }
    }

    public class ListPickerItem : ContentControl
    {
    }

    /// <summary>
    /// Its items are Items, or ItemsSource once set (a live collection); the first item to arrive while nothing
    /// is selected is selected, and every change of selection raises SelectionChanged.
    /// </summary>
    public class ListPicker : Control
    {
        private IEnumerable itemsSource;

        private object selectedItem;

        public ListPicker()
        {
            Items.CollectionChanged += ItemsChanged;
        }

        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();

        /// <summary>
        /// The item property that the picker shows.
        /// </summary>
        public string DisplayMemberPath { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Setting this while Items holds entries simply overrides them here. Silverlight's item
        /// controls throw InvalidOperationException unless Items is empty.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                if (itemsSource is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)itemsSource).CollectionChanged -= ItemsChanged;
                }
                itemsSource = value;
                if (value is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)value).CollectionChanged += ItemsChanged;
                }
                ItemsChanged(null, null);
            }
        }

        internal List<object> ItemList
        {
            get { return (itemsSource ?? Items).Cast<object>().ToList(); }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (!Equals(selectedItem, value))
                {
                    selectedItem = value;
                    if (SelectionChanged != null)
                    {
                        SelectionChanged(this, new SelectionChangedEventArgs());
                    }
                }
            }
        }

        public int SelectedIndex
        {
            get { return ItemList.IndexOf(selectedItem); }
            set { SelectedItem = value < 0 ? null : ItemList[value]; }
        }

        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (selectedItem == null && ItemList.Count > 0)
            {
                SelectedIndex = 0;
            }
        }
    }

    public class DatePicker : Control
    {
        /// <summary>
        /// Today, until a date is picked.
        /// </summary>
        public DateTime? Value { get; set; } = DateTime.Now;
    }

    public abstract class TransitionElement
    {
    }

    public class SlideTransition : TransitionElement
    {
        public SlideTransitionMode Mode { get; set; }
    }

    public enum SlideTransitionMode
    {
        SlideDownFadeOut
    }

    public class NavigationOutTransition
    {
        public TransitionElement Backward { get; set; }

        public TransitionElement Forward { get; set; }
    }

    public static class TransitionService
    {
        private static readonly ConditionalWeakTable<UIElement, NavigationOutTransition> outTransitions = new ConditionalWeakTable<UIElement, NavigationOutTransition>();

        public static void SetNavigationOutTransition(UIElement element, NavigationOutTransition transition)
        {
            outTransitions.AddOrUpdate(element, transition);
        }
    }
}
