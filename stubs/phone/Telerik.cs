// Stand-in for Telerik RadControls for Windows Phone: plain list controls. Called members only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls.Primitives;

namespace Telerik.Windows.Data
{
    public enum ListSortMode { None, Ascending, Descending }

    public abstract class DataDescriptor
    {
        internal abstract object KeyOf(object item);
    }

    public abstract class GroupDescriptorBase : DataDescriptor
    {
        public ListSortMode SortMode { get; set; } = ListSortMode.Ascending;
    }

    public class GenericGroupDescriptor<TElement, TKey> : GroupDescriptorBase
    {
        public GenericGroupDescriptor(Func<TElement, TKey> keySelector) { KeySelector = keySelector; }
        public Func<TElement, TKey> KeySelector { get; set; }
        internal override object KeyOf(object item) { return KeySelector((TElement)item); }
    }
}

namespace Telerik.Windows.Controls
{
    using Telerik.Windows.Data;

    // a list grouped by its first group descriptor
    public class RadJumpList : Selector
    {
        public ObservableCollection<DataDescriptor> GroupDescriptors { get; } = new ObservableCollection<DataDescriptor>();

        internal IEnumerable<IGrouping<object, object>> Groups()
        {
            GroupDescriptorBase g = GroupDescriptors.OfType<GroupDescriptorBase>().FirstOrDefault();
            if (g == null) return Items.GroupBy(i => (object)"");
            var groups = Items.GroupBy(i => g.KeyOf(i));
            return g.SortMode == ListSortMode.Descending ? groups.OrderByDescending(x => x.Key)
                : g.SortMode == ListSortMode.Ascending ? groups.OrderBy(x => x.Key) : groups;
        }
    }
}
