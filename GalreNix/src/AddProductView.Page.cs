namespace GalreNix
{
    public partial class AddProductView
    {
        /// <summary>
        /// Adds a product, or changes the one given.
        /// </summary>
        public AddProductView(Product product = null)
        {
            InitializeComponent();
            BindingContext = new AddProductViewModel(product);
        }
    }
}
