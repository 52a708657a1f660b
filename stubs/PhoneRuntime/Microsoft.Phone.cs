// Stand-in for Microsoft.Phone (the frame, the page and the application service) and the phone
// toolkit's ToggleSwitch. Nothing is drawn; an element shows itself as text.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : FrameworkElement
    {
        public object Content { get; set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool Navigate(Uri source)
        {
            try
            {
                Assembly assembly = Application.Current.GetType().Assembly;

                this.Content = Activator.CreateInstance(assembly.GetType((string)XamlLoader.Read(assembly, source.OriginalString).Attribute(XamlLoader.X + "Class")));
            }
            catch (Exception exception)
            {
                this.NavigationFailed?.Invoke(this, new NavigationFailedEventArgs { Exception = exception });

                return false;
            }

            // Navigated is raised here, before Navigate returns, with the page already in Content.
            // On the phone, navigation finishes asynchronously and Navigated comes later.
            this.Navigated?.Invoke(this, new NavigationEventArgs());

            return true;
        }
    }

    public class PhoneApplicationPage : FrameworkElement
    {
        public object Content { get; set; }

        public override string ToString()
        {
            return this.Content?.ToString();
        }
    }

    public class ToggleSwitch : FrameworkElement
    {
        private bool? isChecked = false;

        public string Header { get; set; }

        public event EventHandler<RoutedEventArgs> Checked;

        public event EventHandler<RoutedEventArgs> Unchecked;

        public bool? IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                if (this.isChecked == value)
                {
                    return;
                }

                // In this stub a null value raises Unchecked. The toolkit's ToggleSwitch raises
                // Indeterminate for null.
                this.isChecked = value;

                (value == true ? this.Checked : this.Unchecked)?.Invoke(this, new RoutedEventArgs());
            }
        }

        public override string ToString()
        {
            return this.Header + ": " + (this.isChecked == true ? "On" : "Off");
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        /// <summary>
        /// The phone raises Launching when it starts the app, and Closing when it ends.
        /// </summary>
        public void OnLaunching()
        {
            this.Launching?.Invoke(this, new LaunchingEventArgs());
        }

        public void OnClosing()
        {
            this.Closing?.Invoke(this, new ClosingEventArgs());
        }
    }
}
