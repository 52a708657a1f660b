// Stand-in for the phone's System.Windows: the application object, the elements and panels the
// pages use, navigation arguments, the UI thread's dispatcher and BitmapImage. Nothing is laid out
// or drawn; an element shows itself as text.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Only the text after ";component" is used, so the assembly named before it is ignored and
        /// the resource is read from the component's own assembly.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString.Split(";component")[1];

            new XamlLoader(component).Fill(component, XamlLoader.Read(component.GetType().Assembly, path));
        }

        /// <summary>
        /// The phone hands over an exception it caught; true when a handler marked it handled.
        /// </summary>
        public bool OnUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };

            this.UnhandledException?.Invoke(this, args);

            return args.Handled;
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
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class DependencyObject
    {
        private static readonly Dispatcher UIThread = new Dispatcher();

        public Dispatcher Dispatcher { get; } = UIThread;
    }

    public class UIElement : DependencyObject
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            return this.names.GetValueOrDefault(name);
        }
    }

    public class DataTemplate
    {
        internal XElement content;

        /// <summary>
        /// An item as the template shows it: the values of its bindings, in order.
        /// </summary>
        internal string Show(object item)
        {
            return string.Join(" ", Regex.Matches(this.content.ToString(), @"\{Binding (\w+)\}")
                .Select(match => item.GetType().GetProperty(match.Groups[1].Value).GetValue(item)));
        }
    }
}

namespace System.Windows.Controls
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>
    /// These arguments carry no AddedItems or RemovedItems, unlike the phone's
    /// SelectionChangedEventArgs.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        public override string ToString()
        {
            return string.Join(Environment.NewLine, this.Children);
        }
    }

    public class Grid : Panel
    {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
    }

    public class RowDefinition
    {
        public string Height { get; set; }
    }

    public class StackPanel : Panel
    {
    }

    public class Image : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// Work is only queued here and nothing runs until Run is called. The phone's dispatcher
        /// runs queued work on the UI thread by itself.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            this.queue.Enqueue(action);
        }

        /// <summary>
        /// The phone runs the queued work after each tap, once the screen shows what the tap changed.
        /// </summary>
        public void Run()
        {
            while (this.queue.Count > 0)
            {
                this.queue.Dequeue()();
            }
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        public byte[] Bytes { get; private set; }

        public void SetSource(Stream streamSource)
        {
            // The stream is only copied into Bytes and never decoded as an image, unlike the
            // phone's BitmapImage.
            MemoryStream bytes = new MemoryStream();

            streamSource.CopyTo(bytes);
            this.Bytes = bytes.ToArray();
        }
    }
}
