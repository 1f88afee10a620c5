/*
 * An image button that keeps a checked flag and switches between two background-and-image pairs
 * read from custom XML attributes. A click flips the flag through IsChecked, which repaints the
 * button and raises IsCheckedChanged. While the finger is down, the button shows the opposite pair
 * as touch feedback and restores the right pair when the press ends.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Facts
{
	public class ImageToggleButton : ImageButton
	{
		Drawable checkedSrc;
		Drawable uncheckedSrc;
		Drawable checkedBackground;
		Drawable uncheckedBackground;

		public event System.EventHandler IsCheckedChanged;

		bool isChecked;

		public ImageToggleButton (Context context, IAttributeSet attrs) : base(context, attrs)
		{
			// Attributes that are missing give null drawables, and isChecked defaults to false.
			var typedArray = Context.Theme.ObtainStyledAttributes (attrs, Resource.Styleable.ImageToggleButton, 0, 0);
			try {
				checkedBackground = typedArray.GetDrawable (Resource.Styleable.ImageToggleButton_checkedBackground);
				uncheckedBackground = typedArray.GetDrawable (Resource.Styleable.ImageToggleButton_uncheckedBackground);
				checkedSrc = typedArray.GetDrawable (Resource.Styleable.ImageToggleButton_checkedSrc);
				uncheckedSrc = typedArray.GetDrawable (Resource.Styleable.ImageToggleButton_uncheckedSrc);
				isChecked = typedArray.GetBoolean (Resource.Styleable.ImageToggleButton_isChecked, false);
			} finally {
				// The typed array is recycled in finally, so it is released even if reading an
				// attribute throws.
				typedArray.Recycle ();
			}
			InitLook ();
			Click += ImageToggleButton_Click;
		}

		public override bool OnTouchEvent (MotionEvent e)
		{
			// Despite its name, this holds the pressed state from before the touch is handled, so
			// the comparison below detects a change.
			bool pressedChanged = Pressed;

			var rv = base.OnTouchEvent (e);

			if (pressedChanged != Pressed) {
				Log.WriteLine (LogPriority.Info, string.Empty, string.Format ("touch: pressed:{0} changed:{1}", Pressed, pressedChanged != Pressed));
				// Repaints only on a press change, so moves within an ongoing press don't redraw.
				InitLook (true);
			}
			return rv;
		}

		void ImageToggleButton_Click (object sender, System.EventArgs e)
		{
			IsChecked = !IsChecked;
		}

		public bool IsChecked {
			get { return isChecked; } 
			set {
				// Assigning the current value does nothing and raises no event.
				if (isChecked != value) {
					isChecked = value;
					InitLook ();

					var eh = IsCheckedChanged;
					if (eh != null)
						eh (this, System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The pressed look is the inverse of the checked state. For example, a checked button held
		/// down shows the unchecked pair, and on release the click flips it to unchecked.
		/// </summary>
		private void InitLook (bool pressedChanged = false)
		{
			if (isChecked) {
				if (pressedChanged && Pressed) {
					SetBackgroundDrawable (uncheckedBackground);
					SetImageDrawable (uncheckedSrc);
				} else {
					SetBackgroundDrawable (checkedBackground);
					SetImageDrawable (checkedSrc);
				}
			} else {
				if (pressedChanged && Pressed) {
					SetBackgroundDrawable (checkedBackground);
					SetImageDrawable (checkedSrc);
				} else {
					SetBackgroundDrawable (uncheckedBackground);
					SetImageDrawable (uncheckedSrc);
				}
			}
		}
	}
}
