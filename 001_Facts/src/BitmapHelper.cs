using System.Net;
using System.Collections.Generic;

using Android.Graphics;

namespace Facts
{
	public static class BitmapHelper
	{
		/// <summary>
		/// Cache keyed by URL. Entries are only ever added, never removed.
		/// </summary>
		static Dictionary<string, Bitmap> bitmapDictionary = new Dictionary<string, Bitmap> ();

		public static Bitmap GetBitmapByUrl (string url)
		{
			Bitmap bitmap = null;
			if (!bitmapDictionary.ContainsKey (url)) {
				GetImageBitmapFromUrl (url);
			}
			bitmap = bitmapDictionary [url];
			return bitmap;
		}

		static async void GetImageBitmapFromUrl (string url)
		{
			Bitmap bitmap = null;

			using (var webClient = new WebClient ()) {
				var bitmapData = webClient.DownloadData (url);
				// A null or empty download adds nothing to the cache.
				if (bitmapData != null && bitmapData.Length > 0) {
					bitmap = BitmapFactory.DecodeByteArray (bitmapData, 0, bitmapData.Length);
					bitmapDictionary.Add (url, bitmap);
				}
			}
		}

		/// <summary>
		/// Downloads on every call and returns the raw bytes without touching the cache.
		/// </summary>
		public static byte[] GetBitmapBytes (string url)
		{
			byte[] imageData = null;
			using (var webClient = new WebClient ()) {
				imageData = webClient.DownloadData (url);
			}

			return imageData;
		}
	}
}
