// What the phone's build generates from MainPage.xaml.
using System;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Telerik.Windows.Controls;

namespace JumpListWithLargeData
{
    public partial class MainPage : PhoneApplicationPage
    {
        internal Grid LayoutRoot;
        internal RadListPicker SortListbox;
        internal ToggleSwitch GroupingButton;
        internal TextBlock StatusLabel;
        internal RadJumpList RadJumpList1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new Uri("/JumpListWithLargeData;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.SortListbox = (RadListPicker)this.FindName("SortListbox");
            this.GroupingButton = (ToggleSwitch)this.FindName("GroupingButton");
            this.StatusLabel = (TextBlock)this.FindName("StatusLabel");
            this.RadJumpList1 = (RadJumpList)this.FindName("RadJumpList1");
        }
    }
}
