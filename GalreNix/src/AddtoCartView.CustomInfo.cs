/*
 * Builds the row template for a list of product custom info: a horizontal row with a truncating
 * label bound to ProductCustomInfoName and a down-arrow image. Tapping the row or the arrow runs
 * ProductCustomInfoListItemTapCommand, taken from aDGProductCustomFieldList's binding context,
 * with the row's label as parameter. The arrow image is looked up in the view's resources, then
 * the application's.
 */
namespace GalreNix
{
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class AddtoCartView : ContentView
    {
        private DataTemplate CreateProductCustomInfoTemplate()
        {
            // The factory runs once per row, so each row gets its own controls, recognizers and
            // name scope.
            return new DataTemplate(() =>
            {
                var __top = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, HeightRequest = 30, VerticalOptions = LayoutOptions.FillAndExpand };

                var lblInfo = new Label
                {
                    Margin = new Thickness(Device.Idiom == TargetIdiom.Phone ? 0 : 5),
                    FontSize = Device.Idiom == TargetIdiom.Phone ? 12 : Device.Idiom == TargetIdiom.Tablet ? 14 : 16,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    StyleId = "lblInfo"
                };
                lblInfo.SetBinding(Label.TextProperty, new Binding { Path = "ProductCustomInfoName" });

                var drpDawnArrow = new SoundImageA19
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill,
                    HeightRequest = 20,
                    StyleId = "drpDawnArrow"
                };

                // The scope is attached to the row's stack, so each row's names stay separate from
                // those in other rows.
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(__top, nameScope);
                nameScope.RegisterName("lblInfo", lblInfo);
                nameScope.RegisterName("drpDawnArrow", drpDawnArrow);

                var gr__top_0 = new TapGestureRecognizer();
                // The source is the list, so the command comes from the list's binding context
                // rather than from the row's item; the parameter is the label control itself.
                gr__top_0.SetBinding(TapGestureRecognizer.CommandProperty, new Binding { Path = "BindingContext.ProductCustomInfoListItemTapCommand", Source = aDGProductCustomFieldList });
                gr__top_0.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding { Path = ".", Source = lblInfo });
                __top.GestureRecognizers.Add(gr__top_0);

                __top.Children.Add(lblInfo);

                object downArrow = null;
                // The view's own resources win. If neither has the key, the arrow has no image,
                // and a value that is not an ImageSource makes the cast throw.
                if (Resources.TryGetValue("downarrow", out downArrow)
                    || (Application.Current != null && Application.Current.Resources.TryGetValue("downarrow", out downArrow)))
                {
                    drpDawnArrow.Source = (ImageSource)downArrow;
                }

                // This uses the same command and parameter as the stack's recognizer, so a tap on
                // the arrow acts like a tap on the row.
                var gr__top_1 = new TapGestureRecognizer();
                gr__top_1.SetBinding(TapGestureRecognizer.CommandProperty, new Binding { Path = "BindingContext.ProductCustomInfoListItemTapCommand", Source = aDGProductCustomFieldList });
                gr__top_1.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding { Path = ".", Source = lblInfo });
                drpDawnArrow.GestureRecognizers.Add(gr__top_1);

                __top.Children.Add(drpDawnArrow);
                return __top;
            });
        }
    }
}
