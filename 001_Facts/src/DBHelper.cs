/*
 * Keeps one SQLite connection from SQLiteFacts.GetConnection, opened lazily by each public
 * operation. Dispose closes it and clears the field, so a later call opens a new one.
 */
using System;
using System.Linq;

namespace Facts
{
	public class DBHelper : IDisposable
	{
		SQLite.Net.SQLiteConnection db;
		public DBHelper ()
		{
		}

		~DBHelper ()
		{
		}

		void Open(){
			if (db != null) return;
			// If GetConnection throws, the error is swallowed and db stays null, so SelectList
			// returns an empty list.
			try {
				db = SQLiteFacts.GetConnection ();
			} catch {
			}
		}

		public void InsertData(Object item){
			Open ();
			// An existing row with the same primary key is replaced.
			db.InsertOrReplace (item);
		}

		public void CreateTable<T> (SQLite.Net.Interop.CreateFlags createFlags = SQLite.Net.Interop.CreateFlags.None)
		{
			Open ();
			db.CreateTable<T> (createFlags);
		}

		public System.Collections.Generic.List<T> SelectList<T> (string statement)
			where T : new()
		{
			Open ();
			if (db != null) {
				var cmd = db.CreateCommand (statement);
				var temp = cmd.ExecuteQuery<T> ();
				var query = temp.ToList ();
				return query;
			}

			return new System.Collections.Generic.List<T> ();
		}

		public void Dispose(){
			if (db != null) {
				db.Close ();
				db.Dispose ();
				// Clearing the field lets Open reconnect, and makes repeated Dispose calls do
				// nothing.
				db = null;
			}
		}
	}
}
