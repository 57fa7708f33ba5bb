/*
 * Maps status-like values to colors for bindings. Ints go through StatusString, MessageType and
 * the strings "Error" and "Success" pick the message colors, and anything else is treated as a
 * boxed SalesOrderStatus with one color per member. Each color is a settable property whose
 * default comes from the constructor, so XAML can replace single colors. FindColors can also take
 * ErrorColor from an ancestor's background. Conversion is one-way.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace GalreNix
{
    public class OrderStatusToColorConverter : IValueConverter
    {
        // Xamarin.Forms.Color
        public Color SuccessColor { get; set; }
        public Color ErrorColor { get; set; }
        public Color ReadyColor { get; set; }
        public Color PendingColor { get; set; }
        public Color PickColor { get; set; }
        public Color InTransitColor { get; set; }
        public Color DeliveredColor { get; set; }
        public Color ExceptionColor { get; set; }
        public Color VoidColor { get; set; }
        public Color StopColor { get; set; }
        public Color TenderedColor { get; set; }
        public Color SwitchAComValidColor { get; set; }
        public Color SwitchAComInvalidColor { get; set; }
        public Color SwitchAComDisabledColor { get; set; }
        public Color PanelColorForSwitchActiveStyle { get; set; }
        public Color PanelColorForSwitchInactiveStyle { get; set; }
        public Color LabelColorForIsVisible { get; set; }
        public Color ButtonColorForEnabled { get; set; }
        public Color ButtonColorForDisabled { get; set; }
        public Color ButtonBorderColorForEnabled { get; set; }
        public Color ButtonBorderColorForDisabled { get; set; }
        public Color ButtonColorCancelEnabled { get; set; }
        public Color ButtonColorCancelDisabled { get; set; }
        public Color ButtonColorCancelParentPageEnabled { get; set; }
        public Color ButtonColorCancelParentPageDisabled { get; set; }
        public Color SwitchThumbOnColor { get; set; }
        public Color SwitchThumbOffColor { get; set; }


        /// <summary>
        /// Defaults use 0–255 channel values. ReadyColor, DeliveredColor and SwitchAComValidColor
        /// share (0,180,0), so Ready and Delivered orders look the same unless one of them is
        /// overridden.
        /// </summary>
        public OrderStatusToColorConverter()
        {
            this.ErrorColor = Color.Red;
            this.SuccessColor = Color.Green;
            this.ReadyColor = Color.FromRgb(0, 180, 0);

            this.PendingColor = Color.Black;
            this.PickColor = Color.FromRgb(23, 204, 204);
            this.InTransitColor = Color.FromRgb(255, 165, 0);
            this.DeliveredColor = Color.FromRgb(0, 180, 0);
            this.ExceptionColor = Color.FromRgb(255, 215, 0);
            this.VoidColor = Color.FromRgb(235, 45, 45);
            this.StopColor = Color.FromRgb(255, 0, 0);
            this.TenderedColor = Color.FromRgb(155, 89, 182);
            this.SwitchAComValidColor = Color.FromRgb(0, 180, 0);
            this.SwitchAComInvalidColor = Color.FromRgb(255, 0, 0);
            this.SwitchAComDisabledColor = Color.FromRgb(128, 128, 128);
            this.PanelColorForSwitchActiveStyle = Color.FromRgb(1, 32, 105);
            this.PanelColorForSwitchInactiveStyle = Color.White;
            this.LabelColorForIsVisible = Color.White;
            this.ButtonColorForEnabled = Color.FromRgb(10, 46, 105);
            this.ButtonColorForDisabled = Color.FromRgb(201, 214, 237);
            this.ButtonBorderColorForEnabled = Color.FromRgb(9, 139, 64);
            this.ButtonBorderColorForDisabled = Color.FromRgb(204, 220, 197);
            this.ButtonColorCancelEnabled = Color.FromRgb(10, 46, 105);
            this.ButtonColorCancelDisabled = Color.FromRgb(177, 199, 233);
            this.ButtonColorCancelParentPageEnabled = Color.FromRgb(17, 56, 153);
            this.ButtonColorCancelParentPageDisabled = Color.FromRgb(201, 214, 237);
            this.SwitchThumbOnColor = Color.FromRgb(27, 78, 152);
            this.SwitchThumbOffColor = Color.FromRgb(177, 199, 233); 

        }

        // If ErrorColor is a "stale" color then we have to find the 
        // VisualElement with the proper color if we want to use it.
        public void FindColors(VisualElement view)
        {
            // Walks up Parent links until it finds an element with StyleId "Error", then copies
            // its BackgroundColor into ErrorColor. It stops without a change at the root, or at a
            // parent that is not a VisualElement, because as then gives null.
            if (view == null) return;

            if (view.StyleId == "Error")
                this.ErrorColor = ((VisualElement)view).BackgroundColor;
            else
                FindColors(view.Parent as VisualElement);
        }

        public object Convert(object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            // Ints never reach the SalesOrderStatus switch. 0 gives PendingColor, 1 gives
            // ReadyColor, and any other number, such as 4 or -1, gives StopColor.
            if (value is int status)
            {
                if (status is (int)GalreNix.StatusString.Pendiente)
                {
                    return PendingColor;
                }
                else if (status is (int)GalreNix.StatusString.Listo)
                {
                    return ReadyColor;
                }
                else 
                {
                    return StopColor;
                }
            }
            else if (value is MessageType message)
            {
                MessageType n = (MessageType)value;

                // Only Error maps to ErrorColor. Success and any undefined MessageType number give
                // SuccessColor.
                return (n == MessageType.Error) ? ErrorColor : SuccessColor;
            }
            else if (value is string str)
            {
                // The match is exact and case-sensitive, so "error" gets SuccessColor, as does any
                // other text.
                switch (str)
                {

                    case "Error":
                        return ErrorColor;

                    case "Success":
                        return SuccessColor;

                    default:
                        return SuccessColor;
                }
            }
            else
            {
                // The unboxing cast throws for null, or for a value of an unrelated type such as a
                // bool or a double.
                SalesOrderStatus n = (SalesOrderStatus)value;

                switch (n)
                {
                    case GalreNix.SalesOrderStatus.Ready:
                        return ReadyColor;

                    case GalreNix.SalesOrderStatus.Pending:
                        return PendingColor;

                    case GalreNix.SalesOrderStatus.Pick:
                        return PickColor;

                    case GalreNix.SalesOrderStatus.InTransit:
                        return InTransitColor;

                    case GalreNix.SalesOrderStatus.Delivered:
                        return DeliveredColor;

                    case GalreNix.SalesOrderStatus.Exception:
                        return ExceptionColor;

                    case GalreNix.SalesOrderStatus.Void:
                        return VoidColor;

                    case GalreNix.SalesOrderStatus.Stop:
                        return StopColor;

                    case GalreNix.SalesOrderStatus.Tendered:
                        return TenderedColor;

                    // A boxed SalesOrderStatus outside 0–8, such as (SalesOrderStatus)9, falls
                    // through to SuccessColor.
                    default:
                        return SuccessColor;
                }
            }
        }

        public object ConvertBack(object value, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            // Colors are not mapped back to statuses. A two-way binding that writes back gets
            // NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
