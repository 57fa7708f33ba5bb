// Stand-in for Telerik.XamarinForms.Common (namespace Telerik.XamarinForms.Common.Data): sort descriptors, group keys, DataEntryGroup.
using System.Collections;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Common.Data
{
    public enum SortOrder
    {
        Ascending,
        Descending
    }

    public abstract class SortDescriptorBase
    {
        public SortOrder SortOrder { get; set; }
        public IComparer Comparer { get; set; }
    }

    public class PropertySortDescriptor : SortDescriptorBase
    {
        public string PropertyName { get; set; }
    }

    public interface IKeyLookup
    {
        object GetKey(object instance);
    }

    public class DelegateSortDescriptor : SortDescriptorBase
    {
        public IKeyLookup KeyLookup { get; set; }
    }

    /// <summary>The binding context of a group header: the key that the rows of the group share.</summary>
    public class GroupKeyValue
    {
        public object Key { get; set; }
    }

    /// <summary>Tags a data descriptor with the name of the group of columns it belongs to.</summary>
    public static class DataEntryGroup
    {
        public static readonly BindableProperty NameProperty =
            BindableProperty.CreateAttached("Name", typeof(string), typeof(DataEntryGroup), null);

        public static string GetName(BindableObject target) => (string)target.GetValue(NameProperty);

        public static void SetName(BindableObject target, string value) => target.SetValue(NameProperty, value);
    }
}
