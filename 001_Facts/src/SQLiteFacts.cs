/*
 * Opens a SQLite connection to Facts.db3 in the personal folder, first creating an empty file
 * there if none exists.
 */
using System;
using System.IO;

using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;

namespace Facts
{
	public class SQLiteFacts
	{
		public SQLiteFacts()
		{
		}

		public static SQLiteConnection GetConnection ()
		{
			var sqliteFilename = "Facts.db3";

			var documentsPath = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
			var path = Path.Combine(documentsPath, sqliteFilename);
			Console.WriteLine(path);

			if (!File.Exists(path)) {
				// Create new file on Android device
				var s = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
				// Copying an empty MemoryStream writes no bytes, so this only creates a
				// zero-length file; ReadWriteStream closes the FileStream.
				ReadWriteStream(new MemoryStream(), s);
			}
			var sqlplatform = new SQLitePlatformAndroid ();
			var conn = new SQLiteConnection (sqlplatform, path);

			return conn;
		}

		/// <summary>
		/// Copies in 256-byte chunks until Read returns 0, then closes both streams, so callers
		/// must not use them afterwards.
		/// </summary>
		static void ReadWriteStream(Stream readStream, Stream writeStream)
		{
			int Length = 256;
			Byte[] buffer = new Byte[Length];
			int bytesRead = readStream.Read(buffer, 0, Length);
			// write the required bytes
			while (bytesRead > 0)
			{
				writeStream.Write(buffer, 0, bytesRead);
				bytesRead = readStream.Read(buffer, 0, Length);
			}
			readStream.Close();
			writeStream.Close();
		}
	}
}
