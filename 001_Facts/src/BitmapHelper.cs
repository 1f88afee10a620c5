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
			// Rows load their logos off the UI thread, so one lookup at a time uses the cache.
			lock (bitmapDictionary) {
				if (!bitmapDictionary.ContainsKey (url)) {
					GetImageBitmapFromUrl (url);
				}
				// Null when the download added nothing to the cache.
				bitmapDictionary.TryGetValue (url, out bitmap);
			}
			return bitmap;
		}

		static async void GetImageBitmapFromUrl (string url)
		{
			Bitmap bitmap = null;

			using (var webClient = new WebClient ()) {
				byte[] bitmapData = null;
				try {
					bitmapData = webClient.DownloadData (url);
				} catch (WebException) {
				}
				// A failed, null or empty download adds nothing to the cache.
				if (bitmapData != null && bitmapData.Length > 0) {
					bitmap = BitmapFactory.DecodeByteArray (bitmapData, 0, bitmapData.Length);
					bitmapDictionary.Add (url, bitmap);
				}
			}
		}

		/// <summary>
		/// Downloads on every call and returns the raw bytes without touching the cache; null when
		/// the download fails.
		/// </summary>
		public static byte[] GetBitmapBytes (string url)
		{
			byte[] imageData = null;
			using (var webClient = new WebClient ()) {
				try {
					imageData = webClient.DownloadData (url);
				} catch (WebException) {
				}
			}

			return imageData;
		}
	}
}
