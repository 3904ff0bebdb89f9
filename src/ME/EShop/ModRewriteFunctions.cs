/*
 * Maps request URLs to category, product or manufacturer IDs. For categories, stored Url records
 * are checked first. Otherwise the ID comes from the last path segment of a URL that contains a
 * folder marker, and is 0 when the marker is missing or the segment is not an integer.
 */
using System;
using FentaNex.Sys;

namespace ME.EShop
{
	using ME.EShop.DataEx;
	using ME.EShop.Common;

	public class ModRewriteFunctions
	{
		#region public methods

		public static int GetKategorieIDForURL(IDataManager dataSource, string strURL)
		{
			// A stored Url wins: its linked Kategorie, or failing that the Kategorie of its
			// language-specific record.
			Url url = Url.FindByURL(strURL, dataSource);
			if(url != null)
			{
				Kategorie kategorie = url.Kategorie;
				if (kategorie != null)
					return kategorie.ID;

				KategorieLangSpec kategorieLS = url.KategorieLangSpec;
				if (kategorieLS != null)
					return kategorieLS.Kategorie.ID;
			}

			string strNewURL = FentaNex.IO.Path.GetURLRightPart(strURL);

			if (strNewURL.IndexOf("/kat/") < 0 )
				return 0;

			// The marker is tested on GetURLRightPart, but the ID segment is taken from
			// GetURLRightPartWithoutParams.
			strNewURL = FentaNex.IO.Path.GetURLRightPartWithoutParams(strURL);
			string strLastPart = FentaNex.IO.Path.GetFileName(strNewURL);

			int nKatID = 0;
			// A segment of "15" gives 15; a parse failure of any kind, including overflow, leaves
			// 0.
			try
			{
				nKatID = int.Parse(strLastPart);
			}
			catch (Exception)
			{
			}

			return nKatID;
		}

		public static int GetProduktIDForURL(string strURL)
		{
			string strNewURL = FentaNex.IO.Path.GetURLRightPart(strURL);
			if (strNewURL.IndexOf("/produkt/") < 0)
				return 0;

			strNewURL = FentaNex.IO.Path.GetURLRightPartWithoutParams(strURL);
			string strLastPart = FentaNex.IO.Path.GetFileName(strNewURL);

			int nProduktID = 0;
			try
			{
				nProduktID = int.Parse(strLastPart);
			}
			catch(Exception)
			{
			}

			return nProduktID;
		}

		public static int GetVyrobceIDForURL(string strURL)
		{
			string strNewURL = FentaNex.IO.Path.GetURLRightPart(strURL);
			if (strNewURL.IndexOf("/vyrobce/") < 0)
				return 0;

			strNewURL = FentaNex.IO.Path.GetURLRightPartWithoutParams(strURL);
			string strLastPart = FentaNex.IO.Path.GetFileName(strNewURL);

			int nVyrobceID = 0;
			try
			{
				nVyrobceID = int.Parse(strLastPart);
			}
			catch (Exception)
			{
			}

			return nVyrobceID;
		}
		#endregion
	}
}
