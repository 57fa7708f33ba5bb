/*
 * Plain data holder that pairs a menu enum value with its title and icon.
 */
using GalreNix;

namespace GalreNix
{
    public class MenuItem
    {
        public EnumMenu EnumMenu { get; set; }

        public string Title { get; set; }

        public string MenuIcon { get; set; }
        
    }
}
