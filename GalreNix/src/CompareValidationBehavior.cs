using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Override behaviour to allow the entry to match another field, usefull for Passwords and Emails etc
    /// </summary>
    public class CompareValidationBehavior : Behavior<Entry>
    {
        public new static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: "Text",
            returnType: typeof(string),
            declaringType: typeof(CompareValidationBehavior),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The text that you want to compare against your entry text
        /// </summary>
        public new string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Listens to the entry's own text changes. The bound Text value is read again on every
        /// keystroke.
        /// </summary>
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            base.OnAttachedTo(bindable);
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            bool valid;
            // The comparison is ordinal and case-sensitive. A null entry text does not equal the
            // empty default, so it shows red.
            if (e.NewTextValue == Text)
                valid = true;
            else
                valid = false;

            ((Entry)sender).TextColor = valid? Color.Default : Color.Red;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            base.OnDetachingFrom(bindable);
        }
    }
}
