// Stand-in for the phone: it starts the app, prints the page as text and turns each line of
// standard input, Name.Property=Value, into a tap on the page's element of that name.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using JumpListWithLargeData;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main()
        {
            App app = Start();
            FrameworkElement page = (FrameworkElement)app.RootFrame.Content;
            string tap;

            Console.WriteLine(page);

            while ((tap = Console.ReadLine()) != null)
            {
                try
                {
                    Tap(page, tap);
                    Console.WriteLine(page);
                    page.Dispatcher.Run();
                }
                catch (Exception exception) when (app.OnUnhandledException(exception))
                {
                }

                Console.WriteLine(page);
            }

            Service(app).OnClosing();

            return 0;
        }

        /// <summary>
        /// Creates the app, raises Launching and navigates to the start page that the manifest names.
        /// </summary>
        public static App Start()
        {
            App app = new App();
            Assembly assembly = typeof(App).Assembly;
            XDocument manifest = XDocument.Load(assembly.GetManifestResourceStream(assembly.GetName().Name + ".Properties.WMAppManifest.xml"));
            string page = manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage").Value;

            Service(app).OnLaunching();

            if (!app.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative)))
            {
                throw new InvalidOperationException("The start page " + page + " can't be shown.");
            }

            return app;
        }

        public static void Tap(FrameworkElement page, string tap)
        {
            string[] parts = tap.Split(new[] { '.', '=' }, 3);
            object element = page.FindName(parts[0]);
            PropertyInfo property = element.GetType().GetProperty(parts[1]);

            property.SetValue(element, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(parts[2]));
        }

        private static PhoneApplicationService Service(App app)
        {
            return app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>().Single();
        }
    }
}
