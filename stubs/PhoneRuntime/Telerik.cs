// Stand-in for the Telerik controls the apps use: the list picker, the jump list and its
// descriptors, and the looping list's data item. Nothing is drawn; a list shows itself as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Imitates Telerik's list controls for a text-only host. The picker raises SelectionChanged
    /// only when its index actually changes, and it prints its selected item. The jump list orders
    /// rows by the group keys and then the sort keys, groups them on the joined group keys, and
    /// prints each group with its row count and its first three rows through the item template.
    /// </summary>
    public class RadListPicker : FrameworkElement
    {
        private int selectedIndex;

        public List<object> Items { get; } = new List<object>();

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }

            set
            {
                if (this.selectedIndex == value)
                {
                    return;
                }

                this.selectedIndex = value;

                this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }

        public override string ToString()
        {
            return this.Items[this.selectedIndex].ToString();
        }
    }

    public class RadJumpList : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }

        public DataTemplate ItemTemplate { get; set; }

        public List<DataDescriptor> SortDescriptors { get; } = new List<DataDescriptor>();

        public List<DataDescriptor> GroupDescriptors { get; } = new List<DataDescriptor>();

        /// <summary>
        /// The groups shown, in key order, each with its rows in the sort descriptors' order; with no
        /// group descriptor, one group of all rows.
        /// </summary>
        public IEnumerable<IGrouping<string, object>> Groups
        {
            get
            {
                IOrderedEnumerable<object> rows = this.ItemsSource.Cast<object>().OrderBy(row => 0);

                foreach (DataDescriptor descriptor in this.GroupDescriptors.Concat(this.SortDescriptors))
                {
                    rows = rows.ThenBy(descriptor.KeyOf);
                }

                return rows.GroupBy(row => string.Join(", ", this.GroupDescriptors.Select(descriptor => descriptor.KeyOf(row))));
            }
        }

        public override string ToString()
        {
            List<string> lines = new List<string>();

            foreach (IGrouping<string, object> group in this.Groups)
            {
                lines.Add((group.Key + " (" + group.Count() + " rows)").TrimStart());
                lines.AddRange(group.Take(3).Select(row => "  " + this.ItemTemplate.Show(row)));
            }

            return string.Join(Environment.NewLine, lines);
        }
    }
}

namespace Telerik.Windows.Data
{
    public abstract class DataDescriptor
    {
        internal readonly Func<object, object> KeyOf;

        internal DataDescriptor(Func<object, object> keyOf)
        {
            this.KeyOf = keyOf;
        }
    }

    public class GenericSortDescriptor<T, K> : DataDescriptor
    {
        public GenericSortDescriptor(Func<T, K> keySelector)
            : base(item => keySelector((T)item))
        {
        }
    }

    public class GenericGroupDescriptor<T, K> : DataDescriptor
    {
        public GenericGroupDescriptor(Func<T, K> keySelector)
            : base(item => keySelector((T)item))
        {
        }
    }
}

namespace Telerik.Windows.Controls.LoopingSelector
{
    public class LoopingListDataItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
