/*
 * Wraps System.IO.Directory calls so each one can be timed. The start time is read from
 * GlobalStopwatch, and DebugTime writes the message with elapsed and current milliseconds to debug
 * output when USE_DEBUG_WINDOW_OUTPUT is set. The class also adds a filtered recursive file walk,
 * a recursive copy, creation of missing directories (also for a file's parent) and trimming of
 * path segments from the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FentaNex.Sys;

namespace FentaNex.IO
{
	public static class Directory
	{
		/// <summary>
		/// Lazily yields the directory's own files first, then descends into each subdirectory. A
		/// subdirectory rejected by funUseDir is skipped together with its whole subtree, and
		/// funUseFile is applied at every level.
		/// </summary>
		public static IEnumerable<string> EnumerateFilesDeep(string strDir, Func<string,bool> funUseDir=null, Func<string,bool> funUseFile = null)
		{
			// This runs on the first MoveNext, so the logged time includes any time the caller
			// spends between items. It is logged only if the enumeration runs to the end, and each
			// nested call logs its own line.
			double dfStart = GlobalStopwatch.ElapsedMS;
			
			foreach (string strFile in System.IO.Directory.EnumerateFiles(strDir))
				if (funUseFile == null || funUseFile(strFile))
					yield return strFile;

			foreach (string strSubDir in System.IO.Directory.EnumerateDirectories(strDir))
				if (funUseDir == null || funUseDir(strSubDir))
					foreach (string strFile in EnumerateFilesDeep(strSubDir, funUseDir, funUseFile))
						yield return strFile;

			DebugTime("DIRECTORY: ENUMERATE FILES DEEP  " + strDir, dfStart);
		}

		public static void Delete(string strPath)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			System.IO.Directory.Delete(strPath);
			DebugTime("DIRECTORY: DELETE " + strPath, dfStart);
		}

		public static IEnumerable<string> EnumerateFiles(string strPath)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			// The returned sequence is lazy, so the logged time covers creating it, not the
			// entries read later.
			var o = System.IO.Directory.EnumerateFiles(strPath);
			DebugTime("DIRECTORY: ENUMERATE FILES  " + strPath, dfStart);
			return o;
		}

		public static IEnumerable<string> EnumerateFiles(string strPath, string strSearchPattern, SearchOption searchOption)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			var o = System.IO.Directory.EnumerateFiles(strPath, strSearchPattern, searchOption);
			DebugTime("DIRECTORY: ENUMERATE FILES  " + strPath, dfStart);
			return o;
		}

		


		public static IEnumerable<string> EnumerateDirectories(string strPath)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			var o = System.IO.Directory.EnumerateDirectories(strPath);
			DebugTime("DIRECTORY: ENUMERATE DIRECTORIES  " + strPath, dfStart);
			return o;
		}

		public static string[] GetFiles(this string strDirectory, string strSearchPattern)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			var o = System.IO.Directory.GetFiles(strDirectory, strSearchPattern);
			DebugTime("DIRECTORY: GET FILES  " + strDirectory + " + " + strSearchPattern, dfStart);
			return o;
		}

		public static string[] GetFiles(this string strDirectory)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			var o = System.IO.Directory.GetFiles(strDirectory);
			DebugTime("DIRECTORY: GET FILES  " + strDirectory, dfStart);
			return o;
		}

		public static string[] GetDirectories(this string strDirectory)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			var o = System.IO.Directory.GetDirectories(strDirectory);
			DebugTime("GET DIRECTORIES:  " + strDirectory, dfStart);
			return o;
		}

		/// <summary>
		/// Returns without deleting when the path is missing or holds any file or subdirectory; no
		/// timing line is written.
		/// </summary>
		public static void DeleteDirIfEmpty(string strPath)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;

			if (!System.IO.Directory.Exists(strPath))
				return;
			if (System.IO.Directory.EnumerateFiles(strPath).Any())
				return;
			if (System.IO.Directory.EnumerateDirectories(strPath).Any())
				return;
			System.IO.Directory.Delete(strPath);
		}

		/// <summary>
		/// Applies Up nCount times; a zero or negative count returns strDir unchanged.
		/// </summary>
		public static string Up(string strDir, int nCount)
		{
			for (int i = 0; i < nCount; ++i)
				strDir = Up(strDir);
			return strDir;
		}

		public static string Up(string strDir)
		{ int nLastIndex = String_Extensions.LastIndexOfAny(strDir, new char[] { '/', '\\' });
			// A position below 1 (no separator, or only a leading one as in "/tmp") leaves the
			// path unchanged. Otherwise the path is cut before the last separator, e.g. "C:\a\b"
			// gives "C:\a" and "C:\a\" gives "C:\a".
			if (nLastIndex < 1)
				return strDir;
			return strDir.Substring(0, nLastIndex);
		}

		public static bool Exists(string strDir)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			bool bRet = System.IO.Directory.Exists(strDir);
			DebugTime("DIRECTORY EXISTS:  " + strDir, dfStart);
			return bRet;
		}


		/// <summary>
		/// Creates the target first, copies the top-level files with overwrite, then recurses into
		/// each subdirectory under the same name. Because of the recursion, the logged time of a
		/// parent includes all its children.
		/// </summary>
		public static void CopyAllFiles(string strSrcDir, string strTgtDir)
		{
			CreateDirectoryIfNotExists(strTgtDir);

			double dfStart = GlobalStopwatch.ElapsedMS;
			
			string[] arrFiles = System.IO.Directory.GetFiles(strSrcDir);
			
			foreach (var strFile in arrFiles)
			{
				string strFileName = System.IO.Path.GetFileName(strFile);
				string strTgtFile = strTgtDir + System.IO.Path.DirectorySeparatorChar + strFileName;

				// An existing target carrying the System attribute is left alone, and the source
				// file is not copied over it.
				if (System.IO.File.Exists(strTgtFile))
				{
					FileAttributes oAttrs = System.IO.File.GetAttributes(strTgtFile);
					if ((oAttrs & FileAttributes.System) != 0)
						continue; // KVULI TEMP ADRESARI system volume information
				}

				System.IO.File.Copy(strFile, strTgtFile, true);
			}

			string[] arrDirs = System.IO.Directory.GetDirectories(strSrcDir);
			
			foreach (var strDir in arrDirs)
			{
				string strDirName = System.IO.Path.GetFileName(strDir);
				string strTgtDir_Child = strTgtDir + System.IO.Path.DirectorySeparatorChar + strDirName;
				CopyAllFiles(strDir, strTgtDir_Child);
			}
			
			DebugTime("DIRECTORY: COPY ALL FILES  " + strSrcDir + " => " + strTgtDir, dfStart);
		}

		public static DirectoryInfo CreateDirectory(string strDir)
		{
			double dfStart = GlobalStopwatch.ElapsedMS;
			var o = System.IO.Directory.CreateDirectory(strDir);
			DebugTime("CREATE DIRECTORY:  " + strDir, dfStart);
			return o;
		}

		public static void CreateDirForFile(string strFile)
		{
			string strDirName = System.IO.Path.GetDirectoryName(strFile);
			CreateDirectoryIfNotExists(strDirName);
		}

		/// <summary>
		/// Directory.CreateDirectory also creates any missing intermediate directories.
		/// </summary>
		public static void CreateDirectoryIfNotExists(string strDir)
		{
			if (!Exists(strDir))
				CreateDirectory(strDir);
		}

		/// <summary>
		/// Example: a call starting at 100 ms and ending at 112.5 ms writes the message, then "[
		/// 12.5", a tab and "112.5 ]".
		/// </summary>
		static void DebugTime(string strHlaska, double dfStart)
		{
			if (!GlobalStopwatch.USE_DEBUG_WINDOW_OUTPUT)
				return;
			double dfNyni = GlobalStopwatch.ElapsedMS;

			Debug.WriteLine(string.Format("{0}   [  {1}\t{2} ]", strHlaska, Math.Round(dfNyni-dfStart,6), Math.Round(dfNyni,6)));
		}
	}
}
