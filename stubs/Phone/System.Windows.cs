// Stand-in for the Silverlight runtime's System.Windows types that the app names. Headless: elements hold
// their values and raise their events; nothing is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("PhoneHost")]

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        /// <summary>
        /// Builds the view that the URI names, embedded in the component's assembly, into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, resourceLocator);
        }

        /// <summary>
        /// Raises UnhandledException; true when a handler marked it handled.
        /// </summary>
        internal bool OnUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs();
            if (UnhandledException != null)
            {
                UnhandledException(this, e);
            }
            return e.Handled;
        }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum Visibility
    {
        Visible
    }

    public class DependencyObject
    {
    }

    public class DataTemplate : DependencyObject
    {
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }

        public event EventHandler<System.Windows.Input.GestureEventArgs> Tap;

        internal void OnTap()
        {
            if (Tap != null)
            {
                Tap(this, new System.Windows.Input.GestureEventArgs());
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>
        /// The name scope that LoadComponent filled for this component; FindName searches it.
        /// </summary>
        internal Dictionary<string, object> names;

        public string Name { get; set; }

        public double Width { get; set; }

        /// <summary>
        /// Nothing is laid out, so no element has a width on screen.
        /// </summary>
        public double ActualWidth
        {
            get { return 0; }
        }

        public List<object> Resources { get; } = new List<object>();

        /// <summary>
        /// Raised by layout, which this stand-in does not run.
        /// </summary>
        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object element = null;
            if (names != null)
            {
                names.TryGetValue(name, out element);
            }
            return element;
        }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Prints the text on the phone host's output.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
        }
    }
}
