// Stand-in for Silverlight's XAML reader: builds a view embedded in the app assembly (under its file name)
// into the component that LoadComponent is given, or tells the frame which page class a view belongs to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class Xaml
    {
        internal const string X = "http://schemas.microsoft.com/winfx/2006/xaml";

        static readonly string[] DefaultNamespaces = { "System.Windows", "System.Windows.Controls", "System.Windows.Media.Animation" };

        static readonly string[] ContentProperties = { "Children", "Items", "Buttons", "Content" };

        /// <summary>
        /// The view that a URI such as "/New Record.xaml" or "/Personal_Expense_Dairy;component/New%20Record.xaml"
        /// names, or null when the assembly has none.
        /// </summary>
        internal static XElement Read(Assembly assembly, string uri)
        {
            string file = Uri.UnescapeDataString(uri);
            file = file.Substring(file.IndexOf('/', file.IndexOf(";component/") + 1) + 1);
            using (Stream stream = assembly.GetManifestResourceStream(file))
            {
                return stream == null ? null : XElement.Load(stream);
            }
        }

        internal static Type ClassOf(Assembly assembly, XElement view)
        {
            return assembly.GetType(view.Attribute(XName.Get("Class", X)).Value);
        }

        internal static void Load(object component, Uri uri)
        {
            XElement view = Read(component.GetType().Assembly, uri.OriginalString);
            Dictionary<string, object> names = new Dictionary<string, object>();
            if (component is FrameworkElement)
            {
                ((FrameworkElement)component).names = names;
            }
            Fill(component, view, component, names);
        }

        static void Fill(object element, XElement view, object component, Dictionary<string, object> names)
        {
            Type type = element.GetType();
            foreach (XAttribute a in view.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (a.Name.NamespaceName == X)
                {
                    if (a.Name.LocalName == "Name")
                    {
                        names[a.Value] = element;
                        if (element is FrameworkElement)
                        {
                            ((FrameworkElement)element).Name = a.Value;
                        }
                    }
                    continue;
                }
                EventInfo e = type.GetEvent(a.Name.LocalName);
                if (e != null)
                {
                    MethodInfo handler = component.GetType().GetMethod(a.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    e.AddEventHandler(element, Delegate.CreateDelegate(e.EventHandlerType, component, handler));
                }
                else
                {
                    PropertyInfo p = type.GetProperty(a.Name.LocalName);
                    // Markup extensions such as {Binding} or {StaticResource} are not parsed: the
                    // braced text goes through Convert like any other value.
                    p.SetValue(element, Convert(a.Value, p.PropertyType));
                }
            }
            foreach (XElement child in view.Elements())
            {
                string name = child.Name.LocalName;
                int dot = name.IndexOf('.');
                // The content property is the first one from a fixed list that the type has, not
                // the one that ContentPropertyAttribute names, as in Silverlight.
                PropertyInfo p = type.GetProperty(dot < 0 ? ContentProperties.First(c => type.GetProperty(c) != null) : name.Substring(dot + 1));
                foreach (XElement v in dot < 0 ? new[] { child } : child.Elements())
                {
                    object value = Activator.CreateInstance(TypeOf(v.Name));
                    Fill(value, v, component, names);
                    if (p == null)
                    {
                        // An attached property, such as ContextMenuService.ContextMenu: its owner's static setter.
                        TypeOf(XName.Get(name.Substring(0, dot), child.Name.NamespaceName)).GetMethod("Set" + name.Substring(dot + 1)).Invoke(null, new[] { element, value });
                    }
                    else if (p.GetValue(element) is IList)
                    {
                        ((IList)p.GetValue(element)).Add(value);
                    }
                    else
                    {
                        p.SetValue(element, value);
                    }
                }
            }
        }

        static Type TypeOf(XName name)
        {
            string ns = name.NamespaceName;
            IEnumerable<string> spaces = ns.StartsWith("clr-namespace:") ? new[] { ns.Substring(14).Split(';')[0] } : DefaultNamespaces;
            return spaces.Select(s => typeof(Xaml).Assembly.GetType(s + "." + name.LocalName)).First(t => t != null);
        }

        static object Convert(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(Uri))
            {
                return new Uri(text, UriKind.RelativeOrAbsolute);
            }
            // Only values that Convert.ChangeType handles are converted; Silverlight's parser also
            // applies type converters, such as those for brushes and Thickness.
            return type == typeof(object) ? text : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
