/*
 * Connects a Xamarin.Forms SignaturePadView to a native Android pad, registered for that view
 * through the ExportRenderer attribute above the namespace. When an element is attached,
 * OnElementChanged creates the native pad if none exists yet, and UpdateAll then pushes the
 * element's non-default styling to it. After that, each element property change reaches Update by
 * name. Update copies styling one way to the pad, syncs the signature image text and printed name
 * in either direction, mirrors the Ready and Set values through Setter and Getter pairs, and runs
 * three pad actions named by plain strings. Both copy methods do nothing until Control and Element
 * are both set.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using System.ComponentModel;
using Android.Util;
using UWPPNGLib;
using GalreNix.Droid.Controls;
using Android.Widget;

[assembly: ExportRenderer(typeof(SignatureControl.SignaturePadView), typeof(SignatureControl.SignaturePadRenderer))]
namespace SignatureControl
{
    using SignaturePad = GalreNix.Droid.Controls.SignaturePad;
    using RelativeLayout = Android.Widget.RelativeLayout;

    /// <summary>
    /// Hosts a SignaturePadPrinted or a SignaturePad, chosen by IsPrintedText, and copies settings
    /// and the captured values between the Forms view and it. Every member casts Control by
    /// IsPrintedText, so that flag must keep the value it had when the control was built, or the
    /// cast throws.
    /// </summary>
    public class SignaturePadRenderer : ViewRenderer<SignaturePadView, RelativeLayout>
    {
        /// <summary>
        /// The Android context passed here becomes the renderer's Context, which is later handed to
        /// whichever pad constructor OnElementChanged picks.
        /// </summary>
        public SignaturePadRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Forms calls this when the renderer is attached to a view, moved to another view or
        /// detached from one. On detach e.NewElement is null, so both blocks below are skipped and
        /// the pad is left untouched.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<SignaturePadView> e)
        {
            base.OnElementChanged(e);

            // The native control is built only once; a later element reuses it even if its
            // IsPrintedText differs.
            if (Control == null && e.NewElement != null)
            {
                // Example: a view with IsPrintedText true gets a SignaturePadPrinted here, and
                // every cast in UpdateAll and Update then goes to SignaturePadPrinted for as long
                // as the flag stays true.
                if (e.NewElement.IsPrintedText)
                {
                    SignaturePadPrinted signatureView = new SignaturePadPrinted(Context);
                    // Both pad types must derive from RelativeLayout to be accepted as the native
                    // control.
                    SetNativeControl(signatureView);
                }
                else
                {
                    // SignaturePad resolves through the alias declared inside the namespace, so
                    // this is the GalreNix.Droid.Controls pad.
                    SignaturePad signatureView = new SignaturePad(Context);
                    // Until SetNativeControl runs, Control is null and both UpdateAll and Update
                    // return at once. After it runs, every cast below reads this pad.
                    SetNativeControl(signatureView);
                }
            }

            // Every newly attached element pushes all its settings to the control.
            if (e.NewElement != null)
            {
                // This runs after the control block, so a first attachment already has a pad to
                // write to, and a reused renderer writes onto its existing pad. UpdateAll does not
                // touch the image text or the printed name, so those keep the pad's current values
                // until a matching property change arrives.
                this.UpdateAll();
            }
        }

        /// <summary>
        /// Forms calls this for each property change raised by the attached element, whatever the
        /// property's name.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // e.PropertyName is passed through unchanged. A null name matches none of the equality
            // tests in Update and then reaches the first CompareTo call, which throws because it
            // is an instance call on a null string.
            base.OnElementPropertyChanged(sender, e);
            // Besides bindable property names, Update also handles plain command names that arrive
            // as property-change names.
            this.Update(e.PropertyName);
        }

        /// <summary>
        /// Copies only values that differ from the defaults: Color.Default, empty text and a width
        /// of zero or less leave the control's own values. The image text and printed name are not
        /// copied here; they sync only through Update.
        /// </summary>
        void UpdateAll()
        {
            // Every branch below dereferences both references, so if either is null the method
            // ends with nothing copied.
            if (this.Control == null || this.Element == null) return;

            // Any non-default background becomes white; the element's own color is not used.
            if (this.Element.BackgroundColor != Color.Default)
            {
                // Example: a view whose BackgroundColor is red takes this branch and the pad gets
                // white. A view left at Color.Default skips the block, and the pad keeps the
                // background it already has.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).BackgroundColor = Android.Graphics.Color.White;
                }
                else
                {
                    ((SignaturePad)this.Control).BackgroundColor = Android.Graphics.Color.White;
                }
            }

            // Caption text goes through the pad's CaptionText property, while the caption color
            // below goes through SetTextColor on the pad's Caption view, so text and color are set
            // through different members.
            if (!String.IsNullOrEmpty(this.Element.CaptionText))
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).CaptionText = this.Element.CaptionText;
                }
                else
                {
                    ((SignaturePad)this.Control).CaptionText = this.Element.CaptionText;
                }
            }

            if (this.Element.CaptionTextColor != Color.Default)
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).Caption.SetTextColor(this.Element.CaptionTextColor);
                }
                else
                {
                    ((SignaturePad)this.Control).Caption.SetTextColor(this.Element.CaptionTextColor);
                }
            }

            // The prompt follows the same pattern as the caption: text through SignaturePromptText
            // and color through the SignaturePrompt view.
            if (!String.IsNullOrEmpty(this.Element.PromptText))
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignaturePromptText = this.Element.PromptText;
                }
                else
                {
                    ((SignaturePad)this.Control).SignaturePromptText = this.Element.PromptText;
                }
            }

            if (this.Element.PromptTextColor != Color.Default)
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignaturePrompt.SetTextColor(this.Element.PromptTextColor);
                }
                else
                {
                    ((SignaturePad)this.Control).SignaturePrompt.SetTextColor(this.Element.PromptTextColor);
                }
            }

            // ToNative returns black for every color, so line and stroke colors always end up
            // black.
            if (this.Element.SignatureLineColor != Color.Default)
            {
                // The conversion runs once, before the type test, and the same native value goes
                // to whichever pad is present. The stroke color below converts inside each branch
                // instead.
                Android.Graphics.Color color = this.Element.SignatureLineColor.ToNative();
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignatureLineColor = color;
                }
                else
                {
                    ((SignaturePad)this.Control).SignatureLineColor = color;
                }
            }

            if (this.Element.StrokeColor != Color.Default)
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).StrokeColor = this.Element.StrokeColor.ToNative();
                }
                else
                {
                    ((SignaturePad)this.Control).StrokeColor = this.Element.StrokeColor.ToNative();
                }
            }

            // A zero or negative width keeps the control's current width.
            if (this.Element.StrokeWidth > 0)
            {
                // The element's width is assigned to the pad as it stands, with no scaling or
                // rounding in this method.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).StrokeWidth = this.Element.StrokeWidth;
                }
                else
                {
                    ((SignaturePad)this.Control).StrokeWidth = this.Element.StrokeWidth;
                }
            }
        }

        /// <summary>
        /// Unlike UpdateAll, a changed property is copied even when empty or default; only the
        /// background is still forced to white.
        /// </summary>
        void Update(string property)
        {
            // Property changes that arrive before a pad exists, or after the element is cleared,
            // are dropped rather than stored. On a later attachment, only the styling that
            // UpdateAll copies is applied again.
            if (this.Control == null || this.Element == null) return;

            // Each test uses ordinal string equality against the bindable property's PropertyName.
            // Only the first matching branch runs, so each change is handled by exactly one
            // branch.
            if (property == VisualElement.BackgroundColorProperty.PropertyName)
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).BackgroundColor = Android.Graphics.Color.White;
                }
                else
                {
                    ((SignaturePad)this.Control).BackgroundColor = Android.Graphics.Color.White;
                }
            }
            else if (property == SignaturePadView.CaptionTextProperty.PropertyName)
            {
                // Example: setting CaptionText to an empty string on the view clears the pad's
                // caption here, whereas the same empty value at attach time would have been
                // skipped.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).CaptionText = this.Element.CaptionText;
                }
                else
                {
                    ((SignaturePad)this.Control).CaptionText = this.Element.CaptionText;
                }
            }
            else if (property == SignaturePadView.CaptionTextColorProperty.PropertyName)
            {
                // A change back to Color.Default is passed to SetTextColor as well, since this
                // branch does not test for the default.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).Caption.SetTextColor(this.Element.CaptionTextColor);
                }
                else
                {
                    ((SignaturePad)this.Control).Caption.SetTextColor(this.Element.CaptionTextColor);
                }
            }
            else if (property == SignaturePadView.PromptTextProperty.PropertyName)
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignaturePromptText = this.Element.PromptText;
                }
                else
                {
                    ((SignaturePad)this.Control).SignaturePromptText = this.Element.PromptText;
                }
            }
            else if (property == SignaturePadView.PromptTextColorProperty.PropertyName)
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignaturePrompt.SetTextColor(this.Element.PromptTextColor);
                }
                else
                {
                    ((SignaturePad)this.Control).SignaturePrompt.SetTextColor(this.Element.PromptTextColor);
                }
            }
            else if (property == SignaturePadView.SignatureLineColorProperty.PropertyName)
            {
                // As in UpdateAll, the color is converted once before the pad type is tested.
                Android.Graphics.Color color = this.Element.SignatureLineColor.ToNative();
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignatureLineColor = color;
                }
                else
                {
                    ((SignaturePad)this.Control).SignatureLineColor = color;
                }
            }
            else if (property == SignaturePadView.StrokeColorProperty.PropertyName)
            {
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).StrokeColor = this.Element.StrokeColor.ToNative();
                }
                else
                {
                    ((SignaturePad)this.Control).StrokeColor = this.Element.StrokeColor.ToNative();
                }
            }
            else if (property == SignaturePadView.StrokeWidthProperty.PropertyName)
            {
                // StrokeWidth is copied here without the greater-than-zero test that UpdateAll
                // applies.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).StrokeWidth = this.Element.StrokeWidth;
                }
                else
                {
                    ((SignaturePad)this.Control).StrokeWidth = this.Element.StrokeWidth;
                }
            }
            else if (property == SignaturePadView.SignatureGIFBase64Property.PropertyName)
            {
                // Two-way sync: a null or empty element value is filled from the control, while a
                // non-empty one is pushed to the control.
                if (this.Element.SignatureGIFBase64 == null)
                {
                    // Example: the element holds null and the pad holds text S, so S is written to
                    // the element. If that assignment raises another change, Update runs again
                    // with a non-empty value, takes the push branch and writes S back to the pad.
                    if (this.Element.IsPrintedText)
                    {
                        this.Element.SignatureGIFBase64 = ((SignaturePadPrinted)this.Control).SignatureGIFBase64;
                    }
                    else
                    {
                        this.Element.SignatureGIFBase64 = ((SignaturePad)this.Control).SignatureGIFBase64;
                    }
                }
                else
                {
                    // An empty string is handled like null. Clearing the element's image text
                    // therefore does not clear the pad; the pad's value is read back into the
                    // element instead.
                    if (this.Element.SignatureGIFBase64.Length == 0)
                    {
                        if (this.Element.IsPrintedText)
                        {
                            this.Element.SignatureGIFBase64 = ((SignaturePadPrinted)this.Control).SignatureGIFBase64;
                        }
                        else
                        {
                            this.Element.SignatureGIFBase64 = ((SignaturePad)this.Control).SignatureGIFBase64;
                        }
                    }
                    else
                    {
                        // Only a non-empty element value reaches the pad through this branch.
                        if (this.Element.IsPrintedText)
                        {
                            ((SignaturePadPrinted)this.Control).SignatureGIFBase64 = this.Element.SignatureGIFBase64;
                        }
                        else
                        {
                            ((SignaturePad)this.Control).SignatureGIFBase64 = this.Element.SignatureGIFBase64;
                        }
                    }
                }

                // The printed name follows the same rule whenever the image text changes, so the
                // two stay paired.
                if (this.Element.SignaturePrinted == null)
                {
                    // This block runs after the image-text block in the same call, even when that
                    // block wrote to the element. Assigning SignaturePrinted here can also raise
                    // its own change, which runs the SignaturePrinted branch below.
                    if (this.Element.IsPrintedText)
                    {
                        this.Element.SignaturePrinted = ((SignaturePadPrinted)this.Control).SignaturePrinted;
                    }
                    else
                    {
                        this.Element.SignaturePrinted = ((SignaturePad)this.Control).SignaturePrinted;
                    }
                }
                else
                {
                    if (this.Element.SignaturePrinted.Length == 0)
                    {
                        if (this.Element.IsPrintedText)
                        {
                            this.Element.SignaturePrinted = ((SignaturePadPrinted)this.Control).SignaturePrinted;
                        }
                        else
                        {
                            this.Element.SignaturePrinted = ((SignaturePad)this.Control).SignaturePrinted;
                        }
                    }
                    else
                    {
                        // Example: the element holds the name N and the pad holds something else,
                        // so N replaces the pad's printed name.
                        if (this.Element.IsPrintedText)
                        {
                            ((SignaturePadPrinted)this.Control).SignaturePrinted = this.Element.SignaturePrinted;
                        }
                        else
                        {
                            ((SignaturePad)this.Control).SignaturePrinted = this.Element.SignaturePrinted;
                        }
                    }
                }
            }
            else if (property == SignaturePadView.SignaturePrintedProperty.PropertyName)
            {
                // Same rule as above, for the printed name alone.
                if (this.Element.SignaturePrinted == null)
                {
                    // This branch is reached when SignaturePrinted changes on its own, and it can
                    // also be reached from the assignments in the image-text branch above.
                    if (this.Element.IsPrintedText)
                    {
                        this.Element.SignaturePrinted = ((SignaturePadPrinted)this.Control).SignaturePrinted;
                    }
                    else
                    {
                        this.Element.SignaturePrinted = ((SignaturePad)this.Control).SignaturePrinted;
                    }
                }
                else
                {
                    if (this.Element.SignaturePrinted.Length == 0)
                    {
                        if (this.Element.IsPrintedText)
                        {
                            this.Element.SignaturePrinted = ((SignaturePadPrinted)this.Control).SignaturePrinted;
                        }
                        else
                        {
                            this.Element.SignaturePrinted = ((SignaturePad)this.Control).SignaturePrinted;
                        }
                    }
                    else
                    {
                        if (this.Element.IsPrintedText)
                        {
                            ((SignaturePadPrinted)this.Control).SignaturePrinted = this.Element.SignaturePrinted;
                        }
                        else
                        {
                            ((SignaturePad)this.Control).SignaturePrinted = this.Element.SignaturePrinted;
                        }
                    }
                }
            }
            else if (property == SignaturePadView.SignatureGIFBase64ReadySetterProperty.PropertyName)
            {
                // Ready and Set each have two element properties: the Setter names push the
                // element value to the control, the Getter names pull the control value into the
                // element.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignatureGIFBase64Ready = this.Element.SignatureGIFBase64ReadySetter;
                }
                else
                {
                    ((SignaturePad)this.Control).SignatureGIFBase64Ready = this.Element.SignatureGIFBase64ReadySetter;
                }
            }
            else if (property == SignaturePadView.SignatureGIFBase64ReadyGetterProperty.PropertyName)
            {
                // Whatever value was assigned to ReadyGetter, it is overwritten with the pad's
                // current Ready value. If the assignment raises the same name again, the second
                // pass writes that same pad value.
                if (this.Element.IsPrintedText)
                {
                    // Reading the pad's Ready value does not change the pad; only the element is
                    // written.
                    this.Element.SignatureGIFBase64ReadyGetter = ((SignaturePadPrinted)this.Control).SignatureGIFBase64Ready;
                }
                else
                {
                    this.Element.SignatureGIFBase64ReadyGetter = ((SignaturePad)this.Control).SignatureGIFBase64Ready;
                }
            }
            else if (property == SignaturePadView.SignatureGIFBase64SetSetterProperty.PropertyName)
            {
                // This follows the same push pattern as ReadySetter, carrying the element's Set
                // value to the pad.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignatureGIFBase64Set = this.Element.SignatureGIFBase64SetSetter;
                }
                else
                {
                    ((SignaturePad)this.Control).SignatureGIFBase64Set = this.Element.SignatureGIFBase64SetSetter;
                }
            }
            else if (property == SignaturePadView.SignatureGIFBase64SetGetterProperty.PropertyName)
            {
                // As with ReadyGetter, any change to SetGetter is replaced by the pad's current
                // Set value, so a value assigned from the view side never survives this branch.
                if (this.Element.IsPrintedText)
                {
                    this.Element.SignatureGIFBase64SetGetter = ((SignaturePadPrinted)this.Control).SignatureGIFBase64Set;
                }
                else
                {
                    this.Element.SignatureGIFBase64SetGetter = ((SignaturePad)this.Control).SignatureGIFBase64Set;
                }
            }
            else if (property == SignaturePadView.SignatureGIFBase64UseProperty.PropertyName)
            {
                // After the switch both the image text and the printed name are read back, so the
                // element matches what the control now holds.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SignatureGIFBase64Use = this.Element.SignatureGIFBase64Use;
                    // The reads follow the assignment so they return what the pad holds after the
                    // switch; reading them first would copy the earlier values into the element.
                    this.Element.SignatureGIFBase64 = ((SignaturePadPrinted)this.Control).SignatureGIFBase64;
                    this.Element.SignaturePrinted = ((SignaturePadPrinted)this.Control).SignaturePrinted;
                }
                else
                {
                    ((SignaturePad)this.Control).SignatureGIFBase64Use = this.Element.SignatureGIFBase64Use;
                    // Same order as the printed-text branch: assign to the pad first, then read
                    // back the image text and the printed name.
                    this.Element.SignatureGIFBase64 = ((SignaturePad)this.Control).SignatureGIFBase64;
                    this.Element.SignaturePrinted = ((SignaturePad)this.Control).SignaturePrinted;
                }
            }
            else if (property.CompareTo("SaveButtonPressed") == 0)
            {
                // Save copies the control's image text and printed name back to the element.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).SaveButtonPressed();
                    // The reads follow SaveButtonPressed so they pick up what the save produced.
                    // The assignments can then raise the image-text and printed-name changes
                    // handled above, where non-empty values are pushed straight back to the pad.
                    this.Element.SignatureGIFBase64 = ((SignaturePadPrinted)this.Control).SignatureGIFBase64;
                    this.Element.SignaturePrinted = ((SignaturePadPrinted)this.Control).SignaturePrinted;
                }
                else
                {
                    ((SignaturePad)this.Control).SaveButtonPressed();
                    // Same read-back after saving, for the plain pad.
                    this.Element.SignatureGIFBase64 = ((SignaturePad)this.Control).SignatureGIFBase64;
                    this.Element.SignaturePrinted = ((SignaturePad)this.Control).SignaturePrinted;
                }
            }
            else if (property.CompareTo("ClearButtonPressed") == 0)
            {
                // Clear leaves the element's stored image text and printed name as they were.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).ClearButtonPressed();
                }
                else
                {
                    ((SignaturePad)this.Control).ClearButtonPressed();
                }
            }
            else if (property.CompareTo("ClearSignaturePrinted") == 0)
            {
                // Only the image text is read back; the element keeps its printed name.
                if (this.Element.IsPrintedText)
                {
                    ((SignaturePadPrinted)this.Control).ClearSignaturePrinted();
                    // If this assignment raises an image-text change, that branch also syncs the
                    // printed name. A non-empty name still held by the element is then pushed back
                    // onto the pad.
                    this.Element.SignatureGIFBase64 = ((SignaturePadPrinted)this.Control).SignatureGIFBase64;
                }
                else
                {
                    ((SignaturePad)this.Control).ClearSignaturePrinted();
                    // Same read-back for the plain pad, again leaving the element's printed name
                    // unread.
                    this.Element.SignatureGIFBase64 = ((SignaturePad)this.Control).SignatureGIFBase64;
                }
            }
        }
    }
}
