/*
 * Loads Posta records from a local CSV file, first refreshing that file when needed by downloading
 * a zip and writing its first entry to disk. LoadDataSources builds the file path and calls
 * LoadFileIfNeeded before Posta.LoadPosty, so any download finishes before parsing starts.
 * Freshness is judged only by the file's last write time against a cutoff the caller supplies.
 */
using System;
using FentaNex.Collections.Generic;
using FentaNex.IO;
using FentaNex.Net;

namespace ME.ThirdParty40.CeskaPosta
{
	public class PostaLoader
	{
		private const string UrlPostyCsvZip = "https://www.ceskaposta.cz/documents/10180/3738087/csv_PROVOZOVNY.zip/b6e6b38b-2c70-4998-89d4-ff23f519af00";
		private const string ModuleRelDir = "/CeskaPosta/Data/";
		private const string PostyCsvName = "zv_posty.csv";

		/// <param name="strMexGlobalModulesDir">Nap. D:\Work\MEX\Modules\</param>
		public static SafeDictionary<int, Posta> LoadDataSources(string strMexGlobalModulesDir, DateTime dtNotOlderThan)
		{
			var strDataPath = Path.JoinPathsAll(strMexGlobalModulesDir, ModuleRelDir, PostyCsvName);
			LoadFileIfNeeded(strDataPath, dtNotOlderThan);
			return Posta.LoadPosty(strDataPath);
		}

		private static void LoadFileIfNeeded(string strDataPath, DateTime dtNotOlderThan)
		{
			DateTime? dtLastWrite = File.GetLastWriteTime(strDataPath);
			if (dtLastWrite != null)
				if (dtLastWrite > dtNotOlderThan)
					return;

			LoadAndUnzip(UrlPostyCsvZip, strDataPath);
		}

		private static void LoadAndUnzip(string strSrcUrl, string strTargetPath)
		{
			byte[] aby = HttpClient.DownloadBytes(strSrcUrl);
			byte[] abyRZipped = Compression.Zip.DecompressFirstEntry(aby);
			File.WriteAllBytes(strTargetPath, abyRZipped, 2000);
		}
	}
}
