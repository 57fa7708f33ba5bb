namespace GalreNix
{
    /// <summary>
    /// The support page's view model: the page itself shows fixed text; the base gives it the
    /// network and sync bars of every screen.
    /// </summary>
    public class SubscribeServiceViewModel : BaseViewModel
    {
    }
}
