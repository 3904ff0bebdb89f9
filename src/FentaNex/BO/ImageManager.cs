using System;

using ME.EShop.Common;
using ME.EShop.DataEx;

using FentaNex.IO;

namespace FentaNex.BO
{
	using FentaNex.Sys;

	public class ImageManager
	{
		protected readonly IDataManager _dataSource;
		private readonly string[] _srcImageDirs; //'array' Adresáře kde se hledají obrázky


		// ======================== ======================== ========================
		// Konstruktory
		// ======================== ======================== ========================
		public ImageManager(IDataManager dataSource, string[] srcImageDirs)
		{
			_dataSource = dataSource;
			_srcImageDirs = srcImageDirs;
		}



		// ======================== ======================== ========================
		// Metody
		// ======================== ======================== ========================
		public ImageOriginal RegisterImageBySourceUri(string imageSourceUrl)
		{
			//Nahradit masterImageUrlFake skutečnou URL z disku
			var uri = GetImageUri(imageSourceUrl);
			if (uri == null) return null;

			//Pokud neexistuje-> zaregistruji             
			return ImageOriginal.RegisterImageByUri(uri, _dataSource);
		}

		//Daný Imageurl najde mezi lokálními soubory na disku 
		public string GetImageUrl(string imageSourceUrl)
		{
			//Pokud je absolutní cesta, pak ji vrátit beze změny
			if (Path.IsPathRooted(imageSourceUrl)) return imageSourceUrl;

			foreach (var strDir in this._srcImageDirs)
			{
				var strPath = Path.JoinPaths(strDir, imageSourceUrl);

				if (File.Exists(strPath)) return strPath;
			}

			// Returns null when no source directory holds the file.
			return null;
		}

		//Daný Imageurl najde mezi lokálními soubory na disku a vrátí uri
		public Uri GetImageUri(string imageSourceUrl)
		{
			var strSrcUrl = GetImageUrl(imageSourceUrl);

			if (strSrcUrl == null) return null;

			return new Uri(strSrcUrl);
		}


	}
}
