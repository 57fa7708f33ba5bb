// Stand-in for Telerik.XamarinForms.Common (namespace Telerik.XamarinForms.Common): LoadOnDemandCollection, NotifyPropertyChangedBase, LinearGradientBrush; and namespaces named only in usings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Common
{
    /// <summary>
    /// A collection that fills itself from a loader. Here there is no scrolling to ask for more, so the
    /// constructor asks for page after page until the loader returns null or an empty page.
    /// </summary>
    public class LoadOnDemandCollection<T> : ObservableCollection<T>
    {
        public LoadOnDemandCollection(Func<CancellationToken, IEnumerable> loader)
        {
            while (true)
            {
                IEnumerable page = loader(CancellationToken.None);
                if (page == null)
                    return;
                int before = Count;
                foreach (object item in page)
                    Add((T)item);
                if (Count == before)
                    return;
            }
        }
    }

    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool UpdateValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class GradientStop
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }

    public class LinearGradientBrush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public IList<GradientStop> GradientStops { get; } = new List<GradientStop>();
    }
}

namespace Telerik.XamarinForms
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}

namespace Telerik.XamarinForms.Chart
{
    // Named only in using directives (there is no chart assembly among the stand-ins).
    internal static class NamespacePlaceholder { }
}

namespace Telerik.XamarinForms.DataVisualization.Commands
{
    // Named only in using directives.
    internal static class NamespacePlaceholder { }
}
