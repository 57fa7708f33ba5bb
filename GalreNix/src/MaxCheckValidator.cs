/*
 * Entry behavior that compares the typed number with the value bound to Text and turns the text
 * red when it is lower, default when equal or higher. The handler is hooked to TextChanged on
 * attach and removed on detach.
 */
using System;
using Xamarin.Forms;

namespace GalreNix
{
	public class MaxCheckValidator : Behavior<Entry>
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(MaxCheckValidator), string.Empty, BindingMode.TwoWay);

		public string Text
		{
			get
			{
				return (string)GetValue(TextProperty);
			}
			set
			{
				SetValue(TextProperty, value);
			}
		}

		protected override void OnAttachedTo(Entry bindable)
		{
			bindable.TextChanged += HandleTextChanged;
			base.OnAttachedTo(bindable);
		}

		private void HandleTextChanged(object sender, TextChangedEventArgs e)
		{
			bool validvalue = false;
			double dCurrentQty;
			// When either text is empty or fails to parse as a double, the color is left as it
			// was; e.g. Text "10" with input "8" gives red, "12" gives default.
			if (!string.IsNullOrEmpty(e.NewTextValue))
			{
				if (!string.IsNullOrEmpty(Text))
				{
					double dNewQty;
					if (double.TryParse(e.NewTextValue, out dNewQty) && double.TryParse(Text, out dCurrentQty))
					{
						validvalue = dNewQty >= dCurrentQty ? true : false;

						//Explanation for the Ternary Operator used below,please refer this link
						// https://bytes.com/topic/c-sharp/answers/234363-ternary-operator-use
						((Entry)sender).TextColor = validvalue ? Color.Default : Color.Red;
					}
				}
			}
		}

		protected override void OnDetachingFrom(Entry bindable)
		{
			bindable.TextChanged -= HandleTextChanged;
			base.OnDetachingFrom(bindable);
		}
	}
}
