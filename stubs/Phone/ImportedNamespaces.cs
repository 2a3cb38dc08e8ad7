// Stand-ins for Silverlight namespaces that the app's files import or name: System.Windows.Input,
// System.Windows.Media.Animation (storyboards only report completion, nothing is animated), and
// System.Windows.Ink and System.Windows.Documents, which are only imported and get one type each to exist.
using System;
using System.Collections.Generic;

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard : DependencyObject
    {
        /// <summary>
        /// Completions waiting to run after the handler that began them has returned; the phone host runs them.
        /// </summary>
        internal static readonly Queue<Action> Pending = new Queue<Action>();

        private int run;

        public event EventHandler Completed;

        public void Begin()
        {
            int begun = ++run;
            Pending.Enqueue(() =>
            {
                if (run == begun && Completed != null)
                {
                    Completed(this, EventArgs.Empty);
                }
            });
        }

        public void Stop()
        {
            run++;
        }
    }
}

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Documents
{
    public class Run
    {
    }
}
