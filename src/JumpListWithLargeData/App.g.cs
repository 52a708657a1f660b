// What the phone's build generates from App.xaml.
using System;
using System.Windows;

namespace JumpListWithLargeData
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/JumpListWithLargeData;component/App.xaml", UriKind.Relative));
        }
    }
}
