/*
 * Observable list of Product that notifies bound views when items change.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GalreNix
{
    public class ProductsCollection : ObservableCollection<Product>
    {
        public ProductsCollection() : base()
        {
         
        }
    }

}
