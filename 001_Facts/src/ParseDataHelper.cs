/*
 * Fetches friend and related app records from Parse, saves each one to the local database and
 * publishes the lists in CurrentInfo. InitCurrentInfo must run first because it creates the shared
 * DBService, which also fills CurrentInfo from the stored tables. It then starts both fetches
 * without awaiting them, so CurrentInfo keeps the stored lists until each query finishes and
 * replaces them.
 */
using System;
using System.Collections.Generic;

using Parse;

using VELDATIX.Data.Core;

namespace Facts
{
	public class ParseDataHelper
	{
		static DBService srv;
		public ParseDataHelper ()
		{
		}

		public static void InitCurrentInfo ()
		{
			srv = new DBService ();
			srv.CreateDB ();

			GetFriendAppData ();
			GetRelativeAppData ();
		}

		/// <summary>
		/// Returns at the first await, and the parsed list reaches CurrentInfo only later, when the
		/// query completes.
		/// </summary>
		public static async void GetFriendAppData ()
		{
			var query = ParseObject.GetQuery ("FriendlyApp");
			var data = await query.FindAsync ();

			if (data != null)
				ParseFriendApp (data);
		}

		public static async void GetRelativeAppData ()
		{
			var query = ParseObject.GetQuery ("RelatedApp");
			var data = await query.FindAsync ();

			if (data != null)
				ParseRelatedApp (data);
		}

		public static void ParseFriendApp (IEnumerable<ParseObject> data)
		{
			var list = new List<FriendApp>();
			foreach (var parseObject in data)
			{
				// Only records that have a Logo file get a LogoURL; the others keep a null one and
				// skip the download below.
				if (parseObject.ContainsKey("Logo"))
					list.Add(new FriendApp { AppId = parseObject.ObjectId, Name = parseObject["Name"].ToString(),
						URL = parseObject["URL"].ToString(), LogoURL = (parseObject["Logo"] as ParseFile).Url.ToString()});
				else
					list.Add(new FriendApp { AppId = parseObject.ObjectId, Name = parseObject["Name"].ToString(),
						URL = parseObject["URL"].ToString()});
			}
			foreach (var item in list)
			{
				if (item.LogoURL != null)
					item.Logo = BitmapHelper.GetBitmapBytes(item.LogoURL);
				srv.AddFriendApp(item);
			}

			CurrentInfo.FriendApps = list;
		}

		public static void ParseRelatedApp (IEnumerable<ParseObject> data)
		{
			var list = new List<RelatedApp>();
			foreach (var parseObject in data)
			{
				list.Add(new RelatedApp { AppId = parseObject.ObjectId, Name = parseObject["Name"].ToString(),
					URL = parseObject["URL"].ToString()});
			}

			foreach (var item in list)
			{
				srv.AddRelatedApp(item);
			}

			CurrentInfo.RelatedApps = list;
		}
	}
}
