/*
 * An Image carrying a bindable image-name string, a click-sound flag that defaults to true, and an
 * ImageButtonClicked event that callers raise through NotifyImageButtonClick. When
 * CustomImageNameText changes, OnCustomImageNameTextChanged stores the new name and calls
 * UpdateImage. UpdateImage raises PropertyChanged under the name "UpdateImage", which is a signal
 * rather than a real property, so listeners can reload the picture.
 */
using System;

using Xamarin.Forms;

namespace GalreNix
{
    public class CustomImageButton : Image

    {
        public static readonly BindableProperty CustomImageNameTextProperty =
           BindableProperty.Create(propertyName: "CustomImageNameText", returnType: typeof(string), declaringType: typeof(CustomImageButton), defaultValue: "", defaultBindingMode: BindingMode.OneWay, propertyChanged: OnCustomImageNameTextChanged);

        public string CustomImageNameText
        {
            get
            {
                return (string)GetValue(CustomImageNameTextProperty);
            }
            set
            {
                SetValue(CustomImageNameTextProperty, value);
            }
        }

        public static readonly BindableProperty MakeClickSoundProperty =
           BindableProperty.Create(propertyName: "MakeClickSound", returnType: typeof(bool), declaringType: typeof(CustomImageButton), defaultValue: true, defaultBindingMode: BindingMode.OneWay);

        public bool MakeClickSound
        {
            get { return (bool)GetValue(MakeClickSoundProperty); }
            set { SetValue(MakeClickSoundProperty, value); }
        }

        /// <summary>
        /// The int argument reaches handlers unchanged.
        /// </summary>
        public void NotifyImageButtonClick(int nClickNothing)
        {
            if (this.ImageButtonClicked != null)
            {
                this.ImageButtonClicked(this, nClickNothing);
            }
        }

        public event EventHandler<int> ImageButtonClicked;

        public void UpdateImage()
        {
            OnPropertyChanged("UpdateImage");
        }

        private static void OnCustomImageNameTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A NullReferenceException, for example when bindable is not a CustomImageButton and
            // uc is null, is caught and ignored.
            try
            {
                var sValueIn = newValue as string;
                var uc = bindable as CustomImageButton;
                // A null new name is ignored, so the current image stays.
                if (sValueIn != null)
                {
                    // When the old value is a string, only a different string triggers a refresh.
                    // When there was no old string, any non-null name does.
                    if (oldValue is string)
                    {
                        if (string.Compare((string)oldValue, sValueIn) != 0)
                        {
                            uc.CustomImageNameText = sValueIn;
                            uc.UpdateImage();
                        }
                    }
                    else
                    {
                        uc.CustomImageNameText = sValueIn;
                        uc.UpdateImage();
                    }
                }
            }
            catch(NullReferenceException)
            {
                return;
            }
        }
    }
}
