/*
 * Observable list of OrderGuideItem that notifies bound views when items change.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GalreNix
{
    public class OrderGuideCollection : ObservableCollection<OrderGuideItem>
    {
        public OrderGuideCollection() : base()
        {
         
        }
    }
}
