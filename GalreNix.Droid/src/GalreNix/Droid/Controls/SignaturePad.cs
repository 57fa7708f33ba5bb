using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;

using AndroidX.Core.Graphics;

using SignaturePad.Forms;

namespace GalreNix.Droid.Controls
{
	/// <summary>
	/// Platform implementation of the SignaturePad used for Signature input.
	/// </summary>
	public class SignaturePad : SignaturePadBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SignaturePad"/> class.
		/// </summary>
		/// <param name="context">The Android context of the control.</param>
		public SignaturePad(Android.Content.Context context)
			: base(context)
		{
			// Every constructor, from code or XML inflation with or without a style, ends in
			// SetControlsNormal so the control starts in the same state.
			SetControlsNormal();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SignaturePad"/> class using an AttributeSet.
		/// </summary>
		/// <param name="context">The Android Context of the control.</param>
		/// <param name="attrs">The attributes to set on the control using an AttributeSet.</param>
		public SignaturePad(Android.Content.Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			// Same final step as the other constructors.
			SetControlsNormal();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SignaturePad"/> class using an AttributeSet.
		/// </summary>
		/// <param name="context">The Android Context of the control.</param>
		/// <param name="attrs">The attributes to set on the control using an AttributeSet.</param>
		/// <param name="defStyle">The default style of the control.</param>
		public SignaturePad(Android.Content.Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
			// Same final step as the other constructors.
			SetControlsNormal();
		}
	}
}
