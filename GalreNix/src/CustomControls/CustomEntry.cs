/*
 * An Entry subclass that adds no members; its constructor does nothing.
 */
namespace GalreNix.CustomControls
{
    using Xamarin.Forms;

    public class CustomEntry : Entry
    {
        public CustomEntry()
        {

        }
    }
}
