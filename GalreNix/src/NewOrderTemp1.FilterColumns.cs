/*
 * Builds the data templates for this page's filter-column list and product cells. The first and
 * third filter templates are the second with a fixed background tint added; all three get their
 * border and highlight label from one shared builder. The product image and description templates
 * are static and depend only on each item's own properties.
 */
namespace	GalreNix	{
	using	Newtonsoft.Json;
	using	Xamarin.Forms;
	using	Xamarin.Forms.Xaml;
	using	Xamarin.Essentials;
	using	Telerik.XamarinForms.DataControls;
	using	Telerik.XamarinForms.Input;
	using	Telerik.XamarinForms.Primitives;
	using	System.Net.Http;
	using	Telerik.XamarinForms.DataGrid;
	public    partial    class    NewOrderTemp1    :    Xamarin.Forms.ContentPage    {
	private DataTemplate CreateFirstFilterColumnTemplate()
	{
		// The lambda runs once for each item the template realizes, so every item gets its own
		// border and label rather than sharing one view.
		return new DataTemplate(() =>
		{
			var border = CreateFilterColumnBorder();
			border.BackgroundColor = new Color (1, 0.96862745285034, 0.866666674613953, 1);
			return border;
		});
	}

	private DataTemplate CreateSecondFilterColumnTemplate()
	{
		return new DataTemplate(() => CreateFilterColumnBorder());
	}

	private DataTemplate CreateThirdFilterColumnTemplate()
	{
		return new DataTemplate(() =>
		{
			var border = CreateFilterColumnBorder();
			border.BackgroundColor = new Color (1, 0.96862745285034, 0.866666674613953, 1);
			return border;
		});
	}

	/// <summary>
	/// This is an instance method because the highlight binding reads the comboBox field. The
	/// binding takes whatever that field holds when the template runs.
	/// </summary>
	private RadBorder CreateFilterColumnBorder()
	{
		var border = new RadBorder ();
		border.BorderColor = Color.Transparent;
		border.BorderThickness = new Thickness (0);

		var label = new RadHighlightLabel ();
		label.SetBinding (RadHighlightLabel.UnformattedTextProperty, new Binding ("FilterColumnName"));
		// Text in FilterColumnName that matches the combo box's SearchText is highlighted. TwoWay
		// also lets a change to the label's HighlightText write back to SearchText.
		label.SetBinding (RadHighlightLabel.HighlightTextProperty, new Binding ("SearchText", BindingMode.TwoWay, source: comboBox));
		label.VerticalTextAlignment = TextAlignment.Center;
		label.TextColor = Color.Black;
		label.HighlightTextColor = new Color (0.258823543787003, 0.61176472902298, 0.890196084976196, 1);
		label.MinimumHeightRequest = 30;
		label.Padding = new Thickness (10, 6, 0, 6);
		border.Content = label;
		return border;
	}

	/// <summary>
	/// Each cell shows the item's ProductImageFileSource in a 50 by 50 button, inset by a 2-unit
	/// frame padding.
	/// </summary>
	private static DataTemplate CreateProductImageTemplate()
	{
		return new DataTemplate(() =>
		{
			var frame = new Frame ();
			frame.Padding = new Thickness (2, 2, 2, 2);
			var imageButton = new ImageButton ();
			imageButton.WidthRequest = 50;
			imageButton.HeightRequest = 50;
			imageButton.SetBinding (ImageButton.SourceProperty, new Binding ("ProductImageFileSource"));
			frame.Content = imageButton;
			return frame;
		});
	}

	private static DataTemplate CreateProductDescriptionTemplate()
	{
		return new DataTemplate(() =>
		{
			var grid = new Grid ();
			grid.VerticalOptions = LayoutOptions.FillAndExpand;
			var label = new Label ();
			label.Margin = new Thickness (5);
			label.WidthRequest = 250;
			label.SetBinding (Label.TextProperty, new Binding ("ProductDesc", BindingMode.TwoWay));
			label.TextColor = new Color (0.51764708757400513, 0.51764708757400513, 0.51764708757400513, 1);
			// With the fixed 250 width, long descriptions wrap onto extra lines instead of
			// widening the cell.
			label.LineBreakMode = LineBreakMode.WordWrap;
			label.VerticalOptions = LayoutOptions.CenterAndExpand;
			label.HorizontalTextAlignment = TextAlignment.Start;
			grid.Children.Add (label);
			return grid;
		});
	}
	}
}
