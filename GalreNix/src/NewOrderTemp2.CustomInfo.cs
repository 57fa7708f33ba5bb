/*
 * Builds the item template for a list of product custom info entries, where each item is a
 * horizontal row with a label bound to ProductCustomInfoName and a down-arrow image. Tapping the
 * row or the arrow runs ProductCustomInfoListItemTapCommand from the binding context of
 * rDGProductCustomFieldList, passing the row's label as the parameter.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalreNix.Models;
using Newtonsoft.Json;
using GalreNix.CustomControls;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace GalreNix
{
    public partial class NewOrderTemp2 : ContentPage
    {
        StackLayout ProductcustomFieldStackLayout;
        int ORderStartGroupIndex;
        int authorizeGroupCount;
        List<ProductCustomInfoModel> ProductCustomInfoListdata;
        List<ProductCustomInfoModel> productcustomfield;
        /// <summary>
        /// The expression-bodied property builds a new DataTemplate on every read, so each access
        /// returns a separate template instance.
        /// </summary>
        DataTemplate ProductCustomInfoItemTemplate => new DataTemplate(() =>
        {
            var itemLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var lblInfo = new Label
            {
                Margin = Device.Idiom == TargetIdiom.Phone ? new Thickness(0) : new Thickness(5),
                FontSize = Device.Idiom == TargetIdiom.Phone ? 12 : Device.Idiom == TargetIdiom.Tablet ? 14 : 16,
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            lblInfo.SetBinding(Label.TextProperty, "ProductCustomInfoName");

            itemLayout.GestureRecognizers.Add(CreateProductCustomInfoTap(lblInfo));
            itemLayout.Children.Add(lblInfo);

            object downArrow;
            // The arrow is looked up in the page's resources first, then in the application
            // resources; if neither has it, downArrow stays null and the image gets no source.
            if (!Resources.TryGetValue("downarrow", out downArrow))
                Application.Current.Resources.TryGetValue("downarrow", out downArrow);

            var drpDawnArrow = new SoundImageA19
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                HeightRequest = 20,
                Source = (ImageSource)downArrow
            };
            // The arrow gets its own recognizer instead of sharing the row's, and both pass the
            // same label, so a tap on either one runs the same command.
            drpDawnArrow.GestureRecognizers.Add(CreateProductCustomInfoTap(lblInfo));
            itemLayout.Children.Add(drpDawnArrow);

            return itemLayout;
        });

        TapGestureRecognizer CreateProductCustomInfoTap(Label lblInfo)
        {
            var tap = new TapGestureRecognizer();
            // The command path is resolved against rDGProductCustomFieldList, not the row's own
            // data, so the command must exist on the list's binding context.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ProductCustomInfoListItemTapCommand", source: rDGProductCustomFieldList));
            // The path "." binds the Label object itself rather than its text, so the command
            // receives the Label.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: lblInfo));
            return tap;
        }
    }
}
