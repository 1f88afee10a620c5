using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using VELDATIX.Data.Core;

namespace Facts
{
	/// <summary>
	/// Singleton of the repository.
	/// </summary>
	public class DataRepository
	{
		private static DataRepository instance = null;
		
		private DataSourceService dataService = null;
		
		/// <summary>
		/// This constructor is private because all logic to create the repository should be self-contained.
		/// </summary>
		private DataRepository ()
		{
		}
    	
		/// <summary>
		/// This is the publib member for the DataRepository.
		/// </summary>
		/// <value>The instance.</value>
		public static DataRepository Instance
		{
			get
			{
				return instance ?? (instance = new DataRepository());
			}
		}
				
		public DataSourceService Service
		{
			get 
			{
				// Created on first use, so the personal folder is looked up only when data is
				// first needed.
				return dataService ?? (dataService = new DataSourceService(
					Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					new StreamLocator()));
			}
		}
		
		public void LoadItems(AssetManager assetManager)
		{			
			List<string> files = new List<string>();
			// When the folder holds no files, an empty list is still handed to the parser.
			string [] assetFiles = assetManager.List("Facts");
			
			foreach(string fileName in assetFiles)
			{
				// List returns bare file names, so the folder prefix is needed to open each asset.
				using (StreamReader reader = new StreamReader(assetManager.Open("Facts/" + fileName)))
				{									
					files.Add(reader.ReadToEnd());				
				}
			}
			
			Service.ParseStringToGroupItem(files, true);
		}
	}
}
