// Stand-in for the phone's XAML reader, behind Application.LoadComponent and navigation: it builds
// a XAML resource of the app's assembly into the component that loads it.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private readonly object component;

        public XamlLoader(object component)
        {
            this.component = component;
        }

        public static XElement Read(Assembly assembly, string path)
        {
            return XDocument.Load(assembly.GetManifestResourceStream(assembly.GetName().Name + path.Replace('/', '.'))).Root;
        }

        public void Fill(object target, XElement element)
        {
            Type type = target.GetType();

            foreach (XAttribute attribute in element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration))
            {
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);

                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)this.component).names[attribute.Value] = target;
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, this.component, attribute.Value));
                }
                else if (attribute.Name.Namespace == XNamespace.None && !attribute.Name.LocalName.Contains('.'))
                {
                    // Attached layout properties such as Grid.Row are skipped: nothing is laid out.
                    PropertyInfo property = type.GetProperty(attribute.Name.LocalName);

                    property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(attribute.Value));
                }
            }

            foreach (XElement child in element.Elements())
            {
                // A property element such as Grid.RowDefinitions names its property; other children
                // go to the type's content property.
                string[] names = child.Name.LocalName.Split('.');
                // The content property is guessed from the names Children, Items and Content, in
                // that order. The phone's XAML reader reads it from the type's ContentProperty
                // attribute.
                PropertyInfo property = names.Length > 1 ? type.GetProperty(names[1])
                    : type.GetProperty("Children") ?? type.GetProperty("Items") ?? type.GetProperty("Content");

                foreach (XElement item in names.Length > 1 ? child.Elements() : new[] { child })
                {
                    object value = this.Build(item);

                    if (property.GetValue(target) is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(target, value);
                    }
                }
            }
        }

        private object Build(XElement element)
        {
            string[] namespaces = element.Name.NamespaceName.StartsWith("clr-namespace:")
                ? new[] { element.Name.NamespaceName.Split(':', ';')[1] }
                : new[] { "System.Windows.Controls", "System.Windows" };
            Assembly[] assemblies = { typeof(string).Assembly, typeof(XamlLoader).Assembly, this.component.GetType().Assembly };
            Type type = namespaces.SelectMany(name => assemblies.Select(assembly => assembly.GetType(name + "." + element.Name.LocalName)))
                .First(found => found != null);

            if (type == typeof(string))
            {
                return element.Value;
            }

            if (type == typeof(DataTemplate))
            {
                // The template keeps its single child as XML and builds no elements from it. On
                // the phone, a DataTemplate builds its elements through LoadContent.
                return new DataTemplate { content = element.Elements().Single() };
            }

            object built = Activator.CreateInstance(type);

            this.Fill(built, element);

            return built;
        }
    }
}
