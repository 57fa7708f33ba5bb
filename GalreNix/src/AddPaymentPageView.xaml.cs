/*
 * Builds the page for adding payments to a stop: it binds a PaymentViewModel made from the given
 * stop and passes the page's OnAppearing on to that view model. It also gives the payments grid's
 * delete column a cell template. Each cell is a trash image inside a stack layout, and tapping
 * either one runs the view model's DeletePaymentCommand. The template finds the grid and the image
 * resource through the column, grid and page it is given.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    public partial class AddPaymentPageView : ContentPage
    {
        /// <summary>
        /// The payment page of a delivered stop; the payments' grid gets its delete column's
        /// template here.
        /// </summary>
        public AddPaymentPageView(StopListItem stopListItem)
        {
            // Any exception thrown while building the page or the template is logged instead of
            // rethrown, so the page can still open without a view model.
            try
            {
                InitializeComponent();
                // The column, grid and page are passed in so the template can look up names and
                // resources from them; the DataTemplate calls LoadDataTemplate once for each cell.
                deleteColumn.CellContentTemplate = new DataTemplate(new PaymentDeleteTemplate { parentValues = new object[] { deleteColumn, TItemsGrid, this } }.LoadDataTemplate);
                BindingContext = new PaymentViewModel(stopListItem);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vAddPaymentPageView, RmErrorViews.mAddPaymentPageView);
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // If the constructor failed before setting BindingContext, nothing is called here.
            if (BindingContext is PaymentViewModel vm)
            {
                await vm.OnAppearing();
            }
        }

        private sealed partial class PaymentDeleteTemplate
        {
            internal object[] parentValues;
        }

        private sealed partial class PaymentDeleteTemplate
        {
            internal object LoadDataTemplate()
            {
                var stackLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill
                };

                var btnDel = new Image
                {
                    StyleId = "btnDel",
                    VerticalOptions = LayoutOptions.Center,
                    Source = FindResource("trash") as ImageSource,
                    HeightRequest = 40.0,
                    WidthRequest = 40.0
                };

                var itemsGrid = FindByName("TItemsGrid");

                // The layout and the image each get their own recognizer, both bound to the same
                // command.
                stackLayout.GestureRecognizers.Add(CreateDeleteGesture(itemsGrid, btnDel));
                btnDel.GestureRecognizers.Add(CreateDeleteGesture(itemsGrid, btnDel));
                stackLayout.Children.Add(btnDel);
                return stackLayout;
            }

            private static TapGestureRecognizer CreateDeleteGesture(object itemsGrid, Image btnDel)
            {
                var tap = new TapGestureRecognizer();
                // The command is found through the grid's BindingContext. The parameter binds to
                // the Image itself, so the command receives the image rather than a row item.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeletePaymentCommand", source: itemsGrid));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: btnDel));
                return tap;
            }

            private object FindByName(string name)
            {
                if (parentValues == null)
                {
                    return null;
                }
                // Parents are checked in order (column, grid, page), and the first name scope that
                // holds the name wins.
                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable)
                    {
                        var scope = NameScope.GetNameScope(bindable);
                        var found = scope?.FindByName(name);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
                return null;
            }

            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }
                // Application resources are used only when no parent holds the key; if neither
                // does, the image's Source ends up null.
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }
                return null;
            }
        }
    }
}
