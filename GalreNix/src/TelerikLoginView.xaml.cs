/*
 * A Xamarin.Forms content view whose layout comes from its compiled XAML. The constructor only
 * builds that layout, and the two public lifecycle methods have empty bodies, so calling them
 * currently has no effect.
 */
using GalreNix.Models;




using Xamarin.Essentials;
using Telerik.XamarinForms;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls.ListView.Commands;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Mail;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;
using Telerik.XamarinForms.Input;
using Newtonsoft.Json;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelerikLoginView : ContentView
	{
        #region ### Constructor ###
        /// <summary>
        /// Constructor
        /// </summary>
        public TelerikLoginView ()
		{
			// Builds the view from its compiled XAML and assigns any named elements, so code that
			// touches those elements must run after this call.
			InitializeComponent ();

        }

        #endregion

        #region ### Public Methods ###
        /// <summary>
        /// On Appearing
        /// </summary>
        public void OnAppearing()
        {

        }

        /// <summary>
        /// OnDisappearing
        /// </summary>
        public void OnDisappearing()
        {

        }

        #endregion
    }
}
