// Stand-in for the phone itself: loads the app as the phone does (creates App, raises Launching, navigates its
// RootFrame to the page that WMAppManifest.xml names), then takes the user's taps and keys as typed commands on
// standard input, printing the screen after each. Commands: tap T, type T TEXT, pick T N, date T YYYY-MM-DD,
// back, quit; T is an element's x:Name on the current page or the number the screen printed before it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Personal_Expense_Dairy;

namespace PhoneHost
{
    public class Program
    {
        private readonly TextWriter output;

        private readonly List<object> numbered = new List<object>();

        private App app;

        private ContextMenu openMenu;

        private Program(TextWriter output)
        {
            this.output = output;
        }

        public static int Main()
        {
            return Run(Console.In, Console.Out);
        }

        /// <summary>
        /// Runs the app until "quit", the end of the input, or the back key on the first page; 1 when an
        /// exception that the app did not handle ends it.
        /// </summary>
        public static int Run(TextReader input, TextWriter output)
        {
            Console.SetOut(output);
            return new Program(output).Run(input);
        }

        private int Run(TextReader input)
        {
            string line = null;
            bool running = true;
            try
            {
                app = new App();
                Service.OnLaunching();
                string first = XElement.Load(typeof(App).Assembly.GetManifestResourceStream("WMAppManifest.xml")).Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
                app.RootFrame.Navigate(new Uri("/" + first, UriKind.Relative));
            }
            catch (Exception e)
            {
                output.WriteLine(e);
                return 1;
            }
            while (running)
            {
                try
                {
                    if (line != null)
                    {
                        running = Do(line);
                    }
                    // Queued storyboard actions run right after each command, before the screen
                    // prints, so an animation ends at once here, while on the phone it runs over
                    // its duration.
                    while (Storyboard.Pending.Count > 0)
                    {
                        Storyboard.Pending.Dequeue()();
                    }
                }
                catch (Exception e)
                {
                    if (!app.OnUnhandledException(e))
                    {
                        output.WriteLine("Unhandled exception: " + e);
                        return 1;
                    }
                }
                if (running)
                {
                    Print();
                    line = input.ReadLine();
                    running = line != null && line.Trim() != "quit";
                }
            }
            Service.OnClosing();
            output.WriteLine("(the app has closed)");
            return 0;
        }

        private PhoneApplicationService Service
        {
            get { return app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>().First(); }
        }

        private PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)app.RootFrame.Content; }
        }

        /// <summary>
        /// Carries out one command; false when it closes the app.
        /// </summary>
        private bool Do(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3);
            if (words[0] == "back")
            {
                CancelEventArgs e = new CancelEventArgs();
                Page.OnBackKeyPress(e);
                if (!e.Cancel && !app.RootFrame.CanGoBack)
                {
                    return false;
                }
                if (!e.Cancel)
                {
                    app.RootFrame.GoBack();
                }
                return true;
            }
            int n;
            object target = words.Length < 2 ? null : int.TryParse(words[1], out n) ? (n > 0 && n <= numbered.Count ? numbered[n - 1] : null) : Page.FindName(words[1]);
            string text = words.Length > 2 ? words[2] : "";
            if (target == null)
            {
                output.WriteLine("No such element: " + line);
            }
            else if (words[0] == "tap")
            {
                Tap(target);
            }
            else if (words[0] == "type" && target is TextBox)
            {
                ((TextBox)target).Text = text;
            }
            else if (words[0] == "pick" && target is ListPicker)
            {
                ((ListPicker)target).SelectedIndex = int.Parse(text);
            }
            else if (words[0] == "date" && target is DatePicker)
            {
                ((DatePicker)target).Value = DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            else
            {
                output.WriteLine("Unknown command: " + line);
            }
            return true;
        }

        private void Tap(object target)
        {
            if (target is Control && !((Control)target).IsEnabled)
            {
                return;
            }
            if (target is Button)
            {
                ((Button)target).OnClick();
            }
            else if (target is CheckBox)
            {
                CheckBox box = (CheckBox)target;
                box.IsChecked = box.IsChecked != true;
            }
            else if (target is MenuItem)
            {
                if (openMenu != null)
                {
                    openMenu.IsOpen = false;
                }
                ((MenuItem)target).OnClick();
            }
            else if (target is ApplicationBarIconButton)
            {
                ((ApplicationBarIconButton)target).OnClick();
            }
            else if (target is UIElement)
            {
                ((UIElement)target).OnTap();
            }
        }

        private void Print()
        {
            numbered.Clear();
            openMenu = null;
            output.WriteLine("== " + Page.GetType().Name);
            Walk(Page.Content);
            if (Page.ApplicationBar != null)
            {
                Page.ApplicationBar.Buttons.ForEach(Line);
            }
            if (openMenu != null)
            {
                openMenu.Items.ForEach(Line);
            }
        }

        private void Walk(UIElement element)
        {
            Line(element);
            ContextMenu menu = ContextMenuService.GetContextMenu(element);
            if (menu != null && menu.IsOpen)
            {
                openMenu = menu;
            }
            if (element is Panel)
            {
                ((Panel)element).Children.ForEach(Walk);
            }
            else if (element is UserControl && ((UserControl)element).Content != null)
            {
                Walk(((UserControl)element).Content);
            }
        }

        private void Line(object element)
        {
            numbered.Add(element);
            string name = element is FrameworkElement ? ((FrameworkElement)element).Name : Page.names.FirstOrDefault(n => n.Value == element).Key;
            output.WriteLine(numbered.Count + " " + element.GetType().Name + (name == null ? "" : " " + name) + Show(element) + (element is Control && !((Control)element).IsEnabled ? " (disabled)" : ""));
        }

        private static string Show(object element)
        {
            if (element is TextBlock)
            {
                return " \"" + ((TextBlock)element).Text + "\"";
            }
            if (element is TextBox)
            {
                return " [" + ((TextBox)element).Text + "]";
            }
            if (element is CheckBox)
            {
                return ((CheckBox)element).IsChecked == true ? " [x]" : " [ ]";
            }
            if (element is DatePicker)
            {
                return " " + ((DatePicker)element).Value.Value.ToString("yyyy-MM-dd");
            }
            if (element is ListPicker)
            {
                ListPicker picker = (ListPicker)element;
                return " " + string.Join(" | ", picker.ItemList.Select(i => (Equals(i, picker.SelectedItem) ? "*" : "") + Label(picker, i)));
            }
            if (element is ContentControl)
            {
                return " (" + ((ContentControl)element).Content + ")";
            }
            if (element is MenuItem)
            {
                return " (" + ((MenuItem)element).Header + ")";
            }
            return element is ApplicationBarIconButton ? " (" + ((ApplicationBarIconButton)element).Text + ")" : "";
        }

        private static object Label(ListPicker picker, object item)
        {
            if (picker.DisplayMemberPath != null)
            {
                return item.GetType().GetProperty(picker.DisplayMemberPath).GetValue(item);
            }
            return item is ContentControl ? ((ContentControl)item).Content : item;
        }
    }
}
