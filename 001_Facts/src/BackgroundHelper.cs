/*
 * Decodes the background.png asset once, when the class is first used, and keeps it as a drawable
 * that screens share.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Media;
using Com.Google.Ads;

namespace Facts
{
	public static class BackgroundHelper
	{
		static BackgroundHelper ()
		{
			MainBackground = new Android.Graphics.Drawables.BitmapDrawable(LoadBitmap("background.png"));
		}

		public static Android.Graphics.Drawables.BitmapDrawable MainBackground {
			get;
			private set;
		}

		/// <summary>
		/// Density scaling is off, so the output size depends only on InSampleSize: the default of
		/// 2 turns a 1080x1920 asset into 540x960.
		/// </summary>
		static Android.Graphics.Bitmap LoadBitmap (string path, int quality = 2)
		{
			Android.Content.Res.AssetManager assetManager = Android.App.Application.Context.Assets;

			using ( System.IO.Stream stream = assetManager.Open(path) )
			using ( Android.Graphics.BitmapFactory.Options options = new Android.Graphics.BitmapFactory.Options() ) {
				options.InScaled = false;
				options.InSampleSize = quality;
				return Android.Graphics.BitmapFactory.DecodeStream(stream, null, options);
			}
		}
	}
}
