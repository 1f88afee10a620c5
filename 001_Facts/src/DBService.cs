/*
 * Reads and writes the FriendApp and RelatedApp tables through DBHelper, opening a new connection
 * for each call and disposing it afterwards. The constructor loads both tables into CurrentInfo at
 * once, which can happen before CreateDB has made the tables.
 */
using System;
using System.Collections.Generic;

using VELDATIX.Data.Core;

namespace Facts
{
	public class DBService
	{
		public DBService()
		{
			GetAllData ();
		}

		#region Handle SQLITE

		public void CreateDB()
		{
			using (var connection = new DBHelper ())
			{
				connection.CreateTable<FriendApp>();
				connection.CreateTable<RelatedApp>();
			}
		}
		public void GetAllData()
		{
			CurrentInfo.FriendApps = GetFriendApps ();
			CurrentInfo.RelatedApps = GetRelatedApps ();
		}
		public List<FriendApp> GetFriendApps()
		{
			var requestSelect = "SELECT * FROM FriendApp";
			return GetList<FriendApp> (requestSelect);	
		}
		public void AddFriendApp (FriendApp app)
		{
			using (var connection = new DBHelper ())
			{
				connection.InsertData(app);
			}
		}
		public List<RelatedApp> GetRelatedApps()
		{
			var requestSelect = "SELECT * FROM RelatedApp";
			return GetList<RelatedApp> (requestSelect);	
		}
		public void AddRelatedApp (RelatedApp app)
		{
			using (var connection = new DBHelper ())
			{
				connection.InsertData(app);
			}
		}

		/// <summary>
		/// Any exception while connecting or selecting is swallowed, so a missing table or a failed
		/// query returns an empty list instead of throwing.
		/// </summary>
		public List<T> GetList<T>(string sqlRequest) where T : new()
		{
			var list = new List<T>();
			try
			{
				using (var connection = new DBHelper())
				{
					list = connection.SelectList<T>(sqlRequest);
				}

			}
			catch (Exception)
			{

			}

			return list;
		}
		#endregion

	}
}
