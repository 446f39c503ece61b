// Stand-in for the Windows Phone 7.1 SDK's XAML reader: builds a view from the app's embedded resources
// (element types by name, x:Name for FindName, simple attribute values, events wired to the component's
// methods by name, property elements, resources, templates with {Binding}). No layout, no styling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public static class Xaml
    {
        private const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly string[] presentationNamespaces = {
            "System.Windows", "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Shapes",
            "System.Windows.Media", "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Documents" };

        internal static ResourceDictionary Theme()
        {
            Color accent = Color.FromArgb(255, 0x1B, 0xA1, 0xE2);
            return new ResourceDictionary {
                { "PhoneAccentColor", accent },
                { "PhoneAccentBrush", new SolidColorBrush(accent) },
                { "PhoneForegroundColor", Colors.White },
                { "PhoneBackgroundColor", Colors.Black },
                { "PhoneForegroundBrush", new SolidColorBrush(Colors.White) },
                { "PhoneBackgroundBrush", new SolidColorBrush(Colors.Black) },
                { "PhoneChromeBrush", new SolidColorBrush(Color.FromArgb(255, 0x1F, 0x1F, 0x1F)) },
                { "PhoneSubtleBrush", new SolidColorBrush(Colors.Gray) },
            };
        }

        // "/assembly;component/path", or "/path" in the app's assembly
        internal static Stream OpenResource(string uri)
        {
            string path = uri.TrimStart('/');
            Assembly assembly = Application.Current == null ? Assembly.GetEntryAssembly() : Application.Current.GetType().Assembly;
            int c = path.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            if (c >= 0)
            {
                string name = path.Substring(0, c);
                path = path.Substring(c + ";component/".Length);
                assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, name, StringComparison.OrdinalIgnoreCase));
                if (assembly == null) return null;
            }
            int q = path.IndexOf('?');
            if (q >= 0) path = path.Substring(0, q);
            string found = assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, path, StringComparison.OrdinalIgnoreCase));
            return found == null ? null : assembly.GetManifestResourceStream(found);
        }

        internal static XElement ReadView(string uri)
        {
            Stream s = OpenResource(uri);
            if (s == null) throw new InvalidOperationException("No view at " + uri);
            using (s) return XDocument.Load(s).Root;
        }

        // the x:Class of a view, for the navigation service
        internal static Type ClassOf(string uri)
        {
            XElement root = ReadView(uri);
            string name = (string)root.Attribute(XName.Get("Class", X));
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
        }

        internal static void LoadComponent(object component, string uri)
        {
            var scope = new Dictionary<string, object>();
            if (component is FrameworkElement) ((FrameworkElement)component).nameScope = scope;
            Apply(component, ReadView(uri), component, scope);
        }

        internal static DependencyObject Build(XElement el, object component, Dictionary<string, object> scope)
        {
            DependencyObject root = (DependencyObject)Create(el, component, scope);
            if (root is FrameworkElement) ((FrameworkElement)root).nameScope = scope;
            return root;
        }

        private static Type TypeOf(XName name)
        {
            string ns = name.NamespaceName;
            IEnumerable<string> spaces = ns == Presentation ? presentationNamespaces
                : new[] { ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] : ns };
            foreach (string space in spaces)
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type t = a.GetType(space + "." + name.LocalName);
                    if (t != null) return t;
                }
            throw new InvalidOperationException("Unknown element " + name);
        }

        private static object Create(XElement el, object component, Dictionary<string, object> scope)
        {
            Type t = TypeOf(el.Name);
            if (t == typeof(DataTemplate))
                return new DataTemplate { xml = el.Elements().FirstOrDefault(), component = component };
            if (t.IsValueType) return Convert(el.Value.Trim(), t);
            object o = Activator.CreateInstance(t);
            if (o is System.Windows.Media.Animation.Storyboard) ((System.Windows.Media.Animation.Storyboard)o).scope = scope;
            Apply(o, el, component, scope);
            return o;
        }

        private static void Apply(object o, XElement el, object component, Dictionary<string, object> scope)
        {
            Type t = o.GetType();
            foreach (XAttribute a in el.Attributes())
            {
                if (a.IsNamespaceDeclaration) continue;
                string name = a.Name.LocalName, value = a.Value;
                if (a.Name.Namespace == X || name == "Name")
                {
                    if (name == "Name")
                    {
                        scope[value] = o;
                        if (o is FrameworkElement) ((FrameworkElement)o).Name = value;
                    }
                    continue;
                }
                if (a.Name.Namespace != XNamespace.None) continue;
                if (name.Contains('.'))
                {
                    string[] parts = name.Split('.');
                    MethodInfo setter = TypeOf(XName.Get(parts[0], el.Name.NamespaceName)).GetMethod("Set" + parts[1]);
                    // An attached property with no matching static Set method, or whose first
                    // parameter does not fit the element, is skipped silently here, where the
                    // Silverlight XAML reader raises a parse error.
                    if (setter != null && setter.GetParameters()[0].ParameterType.IsInstanceOfType(o))
                        setter.Invoke(null, new[] { o, Convert(value, setter.GetParameters()[1].ParameterType) });
                    continue;
                }
                EventInfo ev = t.GetEvent(name);
                if (ev != null)
                {
                    MethodInfo m = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // A missing handler throws InvalidOperationException in this stub, where
                    // Silverlight raises a XamlParseException.
                    if (m == null) throw new InvalidOperationException(component.GetType().Name + " has no handler " + value);
                    ev.AddEventHandler(o, Delegate.CreateDelegate(ev.EventHandlerType, component, m));
                    continue;
                }
                PropertyInfo p = t.GetProperty(name);
                // A name that matches no writable property is skipped silently, whereas the
                // Silverlight XAML reader throws a XamlParseException.
                if (p == null || !p.CanWrite) continue;
                // Only the path and Mode=TwoWay are read, and other binding settings are dropped.
                // Values move only when ApplyBindings runs or a two-way target is Set, not on
                // change notifications as in Silverlight.
                if (value.StartsWith("{Binding"))
                {
                    string[] b = value.Substring(8).TrimEnd('}').Split(',').Select(s => s.Trim()).ToArray();
                    DependencyObject d = (DependencyObject)o;
                    (d.bindings ?? (d.bindings = new List<Binding>())).Add(new Binding {
                        Target = name, Path = b[0].StartsWith("Path=") ? b[0].Substring(5) : b[0], TwoWay = b.Contains("Mode=TwoWay") });
                    continue;
                }
                // This looks only in Application.Current.Resources and drops a missing or
                // mismatched resource silently. Silverlight also searches the resources of the
                // element and its ancestors, and it throws when the key is missing.
                if (value.StartsWith("{StaticResource "))
                {
                    object r = Application.Current == null ? null : Application.Current.Resources[value.Substring(16).TrimEnd('}').Trim()];
                    if (r != null && p.PropertyType.IsInstanceOfType(r)) p.SetValue(o, r);
                    continue;
                }
                // Any other markup extension, such as {x:Null} or {TemplateBinding}, leaves the
                // property unset here instead of being evaluated.
                if (value.StartsWith("{")) continue;
                p.SetValue(o, Convert(value, p.PropertyType));
            }

            foreach (XElement child in el.Elements())
            {
                string local = child.Name.LocalName;
                if (local.Contains('.'))
                {
                    PropertyInfo p = t.GetProperty(local.Substring(local.IndexOf('.') + 1));
                    if (p == null) continue;
                    if (p.PropertyType == typeof(ResourceDictionary))
                    {
                        ResourceDictionary rd = (ResourceDictionary)p.GetValue(o);
                        foreach (XElement r in child.Elements())
                        {
                            object ro = Create(r, component, scope);
                            string key = (string)r.Attribute(XName.Get("Key", X)) ?? (string)r.Attribute(XName.Get("Name", X));
                            rd[key] = ro;
                        }
                        continue;
                    }
                    object current = p.GetValue(o);
                    if (current is IList)
                        foreach (XElement item in child.Elements()) ((IList)current).Add(Create(item, component, scope));
                    else if (child.Elements().Any())
                        p.SetValue(o, Create(child.Elements().First(), component, scope));
                    continue;
                }
                AddContent(o, Create(child, component, scope));
            }
            if (!el.HasElements && !string.IsNullOrWhiteSpace(el.Value)) AddContent(o, el.Value.Trim());
        }

        private static void AddContent(object o, object content)
        {
            ContentPropertyAttribute cp = o.GetType().GetCustomAttribute<ContentPropertyAttribute>();
            string name = cp != null ? cp.Name : o is UserControl ? "Content" : o is Microsoft.Phone.Shell.ApplicationBar ? "Buttons" : null;
            if (name == null) return;
            PropertyInfo p = o.GetType().GetProperty(name);
            object current = p.GetValue(o);
            if (current is IList && !(content is IList)) ((IList)current).Add(content);
            else p.SetValue(o, Convert(content, p.PropertyType));
        }

        public static object Convert(object value, Type t)
        {
            if (value == null || t.IsInstanceOfType(value)) return value;
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null) return Convert(value, u);
            if (t == typeof(string)) return value.ToString();
            string s = value is Uri ? ((Uri)value).OriginalString : value as string;
            if (s == null) return System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
            if (t == typeof(object)) return s;
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (t == typeof(double)) return s == "Auto" ? double.NaN : double.Parse(s, CultureInfo.InvariantCulture);
            if (t == typeof(int) || t == typeof(bool) || t == typeof(float) || t == typeof(long)) return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            double[] n = s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(x => double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0).ToArray();
            if (t == typeof(Thickness)) return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            if (t == typeof(CornerRadius)) return new CornerRadius(n[0]);
            if (t == typeof(Point)) return new Point(n[0], n[1]);
            if (t == typeof(PointCollection))
            {
                PointCollection pc = new PointCollection();
                for (int i = 0; i + 1 < n.Length; i += 2) pc.Add(new Point(n[i], n[i + 1]));
                return pc;
            }
            if (t == typeof(Color)) return ColorOf(s);
            if (t == typeof(Brush) || t == typeof(SolidColorBrush)) return new SolidColorBrush(ColorOf(s));
            if (t == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (t == typeof(ImageSource)) return new BitmapImage(new Uri(s, UriKind.RelativeOrAbsolute));
            if (t == typeof(FontFamily)) return new FontFamily(s);
            if (t == typeof(TimeSpan)) return TimeSpan.Parse(s, CultureInfo.InvariantCulture);
            if (t == typeof(PropertyPath)) return new PropertyPath(s);
            // A target type with no case above yields null here rather than a conversion error.
            return null;
        }

        private static Color ColorOf(string s)
        {
            if (s.StartsWith("#"))
            {
                string h = s.Substring(1);
                if (h.Length == 6) h = "FF" + h;
                uint v = System.Convert.ToUInt32(h, 16);
                return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            }
            PropertyInfo p = typeof(Colors).GetProperty(s);
            // An unknown colour name gives Transparent here instead of a parse error.
            return p == null ? Colors.Transparent : (Color)p.GetValue(null);
        }

        // what an element holds (the items of a list are not counted)
        internal static IEnumerable<FrameworkElement> Children(DependencyObject e)
        {
            if (e is Panel) foreach (UIElement c in ((Panel)e).Children) if (c is FrameworkElement) yield return (FrameworkElement)c;
            object single = e is ContentControl ? ((ContentControl)e).Content : e is UserControl ? ((UserControl)e).Content
                : e is Border ? ((Border)e).Child : e is Popup ? ((Popup)e).Child : null;
            if (single is FrameworkElement) yield return (FrameworkElement)single;
        }

        internal static void ApplyBindings(FrameworkElement root, object item)
        {
            root.ApplyBindings(root.DataContext);
            foreach (FrameworkElement c in Children(root))
                if (c.nameScope == null || c == root) ApplyBindings(c, item);
                else c.ApplyBindings(c.DataContext);
        }
    }
}
