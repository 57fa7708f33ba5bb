/*
 * Code-behind that fills the combo box and grid column templates in code, then creates a
 * SubmittedOrderViewModel and sets it as the binding context. Calendar selections and combo box
 * focus write straight to that view model. Exceptions thrown during construction are passed to the
 * app error log rather than rethrown.
 */
using System;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Input.Calendar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SubmittedOrderView : ContentView {
		
		SubmittedOrderViewModel vm;
		public SubmittedOrderView ()
		{
			try 
			{
				// The named controls used below are only assigned by InitializeComponent, so the
				// template setup must follow it.
				InitializeComponent ();
				RepComboBox.ItemTemplate = CreateRepItemTemplate();
				RepComboBox.SelectedItemTemplate = CreateRepSelectedItemTemplate();
				productNameColumn.CellContentTemplate = CreateProductNameCellTemplate();
				productDescriptionColumn.CellContentTemplate = new DataTemplate(CreateProductDescriptionCell);
				inventorySiteColumn.CellContentTemplate = new DataTemplate(CreateInventorySiteCell);
				backQuantityNoteColumn.CellContentTemplate = new DataTemplate(CreateBackQuantityNoteCell);
				Logger.LogInfo("SubmittedOrderViewModel", "Construction completed");

				vm = new SubmittedOrderViewModel();
				BindingContext = vm;
			}
			catch (Exception ex) { BaseViewModel.AppErrorLogs(ex,ErrorViews.vSubmittedOrderView,ErrorViews.mSubmittedOrderView); }
		}
		private void RadCalendar_SelectionChanged(object sender, CalendarSelectionChangedEventArgs<object> e)
		{
			RadCalendar RadCalendar = sender as RadCalendar;
			if (RadCalendar != null)
			{
				// A selection change that leaves no date selected changes neither ShipDate nor the
				// calendar's open state.
				if (RadCalendar.SelectedDate.HasValue)
				{
					vm.ShipDate = Convert.ToDateTime(RadCalendar.SelectedDate.Value.ToString());
					vm.IsOpenCalander = false;
				}
			}
		}
		private void RepComboBox_Focused(object sender, FocusEventArgs e)
		{
			vm.IsEditableRep = true;
		}

        
    }
}
