// Stand-in for Silverlight's System.Windows.Navigation: the page's view of the frame it is shown in.
using System;
using System.ComponentModel;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool CanGoBack
        {
            get { return frame.CanGoBack; }
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }

    public enum NavigationMode
    {
        New,
        Back
    }

    /// <summary>
    /// Carries only the mode; Silverlight's args also give the Uri and Content.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(NavigationMode mode)
        {
            NavigationMode = mode;
        }

        public NavigationMode NavigationMode { get; private set; }
    }

    public class NavigatingCancelEventArgs : CancelEventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}
