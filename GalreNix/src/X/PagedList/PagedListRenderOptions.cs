namespace X.PagedList
{
	/// <summary>
	/// Options for rendering paged list navigation controls (links).
	/// </summary>
    public class PagedListRenderOptions : PagedListRenderOptionsBase
	{
        
	}
}
