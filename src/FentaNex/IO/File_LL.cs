/*
 * Wraps System.IO.File calls with timing through DebugTime, which writes to debug output only when
 * USE_DEBUG_WINDOW_OUTPUT is set. Most writes create the parent directory first. Writes, retried
 * appends and deletes go through ProcessUntilSuccess, which retries on IOException until a time
 * limit runs out. The class also derives a short mark from a file's last write time and adds it to
 * a URL under TMRK, so the URL changes when that time moves to another second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FentaNex.Sys;
using MEX=FentaNex.Sys;

namespace FentaNex.IO
{
	public static partial class File
	{
		/// <summary>
		/// Copies at most nMaxLength bytes from the start of the source, in chunks of up to 8096
		/// bytes; File.Create replaces any existing target. Example: a 20000-byte source with
		/// nMaxLength 10000 is copied as 8096 then 1904 bytes. A read returning fewer bytes than
		/// asked throws.
		/// </summary>
		public static void CopyFileTruncatedBinary(string strSourcePath, string strTargetPath, long nMaxLength, bool bOverwrite)
		{
			Directory.CreateDirForFile(strTargetPath);
			using (FileStream fsSource = System.IO.File.OpenRead(strSourcePath))
			using (FileStream fsTarget = System.IO.File.Create(strTargetPath, 8096, FileOptions.SequentialScan))
			{
				byte[] chunk = new byte[8096];
				long nLengthLeft = Math.Min(fsSource.Length, nMaxLength);
				while (nLengthLeft > 0)
				{
					int nSize = (int)Math.Min(nLengthLeft, 8096);

					int nRead = fsSource.Read(chunk, 0, nSize);
					if (nSize != nRead) throw new Exception("Error when copying file " + strSourcePath + " to " + strTargetPath);

					fsTarget.Write(chunk, 0, nRead);
					nLengthLeft -= nSize;
				}

			}
		}

		/// <summary>
		/// "file" URIs are read from their local path, and "http"/"https" ones are downloaded as a
		/// string by WebClient. Any other scheme throws NotImplementedException.
		/// </summary>
		public static string ReadAllText(Uri uri)
		{
			switch (uri.Scheme)
			{
				case "file":
					return ReadAllText(uri.LocalPath);
				case "http":
				case "https":
					using (var webClient = new System.Net.WebClient())
					{
						return webClient.DownloadString(uri.AbsoluteUri);
					}
				default:
					throw new NotImplementedException();
			}

		}

		public static long GetFileSize(string strFile)
		{
			FileInfo info = File.GetFileInfo(strFile);
			return info.Length;
		}

		public static byte[] ReadBytes(string strFilePath, int nMaxLength)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;

			string strPrefix = "file:///";
			if (strFilePath.StartsWith(strPrefix))
				strFilePath = strFilePath.Substring(strPrefix.Length);

			using (FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
			{
				int nLength = (int)fs.Length;
				if (nLength > nMaxLength)
					nLength = nMaxLength;

				byte[] result = new byte[nLength];

				int nRead = fs.Read(result, 0, nLength);
				if (nRead != nLength)
					throw new Exception("Nepodařilo se načíst soubor \"" + strFilePath + "\"");
				DebugTime("READ BYTES: " + strFilePath, dfStart);
				return result;
			}
		}

		/// <summary>
		/// Tries up to nPokusu10ms times to append, sleeping 10 ms between tries, and returns false
		/// when all tries fail (with the default 20, after about 200 ms of sleeping). A count of
		/// zero or less returns false without trying.
		/// </summary>
		public static bool AppendToFileCond(string strFilePath, string strData, int nPokusu10ms = 20)
		{
			Directory.CreateDirForFile(strFilePath);
			int i = 0;
			while (i < nPokusu10ms)
			{
				try
				{
					// The lock is on the path string object, so it only excludes threads that lock
					// the very same string instance.
					lock (strFilePath)
					{
						AppendAllText(strFilePath, strData);
					}
					return true;
				}
				catch (IOException ex)
				{
					// Only an IOException whose HRESULT is 0x80070020 is retried; any other
					// IOException is rethrown at once.
					uint nHResult = (uint)GetHResult(ex);
					if (nHResult != 0x80070020)
						throw;
				}
				Thread.Sleep(10); // 10 MS
				++i;
			}
			return false;
		}


		public static void CopyFile(string strSrcPath, string strTargetPath, bool bOverwrite)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			Directory.CreateDirForFile(strTargetPath);
			System.IO.File.Copy(strSrcPath, strTargetPath, bOverwrite);
			DebugTime("COPY FILE: " + strSrcPath + " => " + strTargetPath + " ", dfStart);
		}

		public static void AppendAllText(string strPath, string strData)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			System.IO.File.AppendAllText(strPath, strData);
			DebugTime("APPEND ALL TEXT: " + strPath, dfStart);
		}

		public static FileAttributes GetAttributes(string strPath)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			var o =System.IO.File.GetAttributes(strPath);
			DebugTime("GET ATTRIBUTES: " + strPath, dfStart);
			return o;
		}

		public static DateTime? GetLastWriteTime(string strPath)
		{ // V PŘÍPADĚ CHYBY VRACÍ 1601-01-1
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			var o = System.IO.File.GetLastWriteTime(strPath);
			DebugTime("GET LAST WRITE TIME: " + strPath, dfStart);
			// The resulting null makes CreateTimeMark produce no mark, so CreateTimeMarkedURL
			// leaves the URL as it is.
			if (o.Year < 1900) // NENÍ VOLÁNO PŘÍLIŠ ČASTO
				return null; // ELIMINACE POŘÁDKU 1600
			return o;
		}

		public static void SetLastAccessTimeUtc(string strPath, DateTime dtDateTime)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			System.IO.File.SetLastAccessTimeUtc(strPath, dtDateTime);
			DebugTime("SET LAST ACCESS TIME UTC: " + strPath, dfStart);
		}

		public static void SetCreationTimeUtc(string strPath, DateTime dtDateTime)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			System.IO.File.SetCreationTimeUtc(strPath, dtDateTime);
			DebugTime("SET CREATION TIME UTC: " + strPath, dfStart);
		}

		public static void SetLastWriteTimeUtc(string strPath, DateTime dtDateTime)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			System.IO.File.SetLastWriteTimeUtc(strPath, dtDateTime);
			DebugTime("SET LAST WRITE TIME UTC: " + strPath, dfStart);
		}

		public static void SetLastWriteTime(string strPath, DateTime dtDateTime)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			System.IO.File.SetLastWriteTime(strPath, dtDateTime);
			DebugTime("SET LAST WRITE TIME: " + strPath, dfStart);
		}

		/// <summary>
		/// Unlike GetFileSize, a missing file gives null instead of an exception from
		/// FileInfo.Length.
		/// </summary>
		public static long? GetFileSizeEx(string strPath)
		{
			FileInfo oInfo = File.GetFileInfo(strPath);
			if (!oInfo.Exists)
				return null;
			return oInfo.Length;
		}

		public static void Move(string strSourceFileName, string strDestFileName)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;

			System.IO.File.Move(strSourceFileName, strDestFileName);

			DebugTime("MOVE FILE: " + strSourceFileName + " => " + strDestFileName, dfStart);
		}

		public static string CreateTimeMarkedURL(string strLocalFile, string strUrlForWeb)
		{ // V PŘÍPADĚ, ŽE MÁ ČASOVÉ RAZÍTKO - SOUŘADNÉ PRO VIEW FILES
			DateTime? dtLastWrite = File.GetLastWriteTime(strLocalFile);
			return CreateTimeMarkedURL(strUrlForWeb, dtLastWrite);
		}

		/// <summary>
		/// When CreateTimeMark gives an empty mark the URL is returned unchanged; otherwise
		/// Path.AddURLParam adds the mark under the TMRK key.
		/// </summary>
		public static string CreateTimeMarkedURL(string strUrlForWeb, DateTime? dtxLastWrite)
		{
			string strTimeMark = CreateTimeMark(dtxLastWrite);
			if (strTimeMark.IsEmpty())
				return strUrlForWeb;
			return Path.AddURLParam(strUrlForWeb, TMRK, strTimeMark);
		}

		public static string CreateTimeMark(string strFile)
		{
			DateTime? dtxLastWritxeTime = File.GetLastWriteTime(strFile);
			return CreateTimeMark(dtxLastWritxeTime);
		}

		public static FileInfo GetFileInfo(string strFile)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			FileInfo info = new FileInfo(strFile);
			DebugTime("GET FILE INFO: " + strFile, dfStart);
			return info;
		}

		/// <summary>
		/// A missing file gives null; otherwise the file's local last write time is marked.
		/// </summary>
		public static string CreateTimeMark(FileInfo info)
		{
			if (!info.Exists)
				return null;
			DateTime dtLastWrite = info.LastWriteTime;
			return CreateTimeMark(dtLastWrite);
		}

		/// <summary>
		/// The mark is the number of whole seconds between the given time and the fixed dtZero,
		/// written by ToHex; earlier times get an "m" prefix and the absolute value. Example: 90
		/// seconds after dtZero gives 90.ToHex(), and 60 seconds before it gives "m" followed by
		/// 60.ToHex(). Writes within the same second give the same mark.
		/// </summary>
		public static string CreateTimeMark(DateTime? dtxLastWriteTime)
		{
			if (!dtxLastWriteTime.HasValue) // PROVÁDI SE OPERACE, KTERÉ MÁ FILE NEEXISTUJE
				return null;

			DateTime dtZero = new DateTime(2017, 1, 1);

			TimeSpan tsInterval = dtxLastWriteTime.Value - dtZero;
			int nSeconds = (int)tsInterval.TotalSeconds;

			string strRet = "";
			if (nSeconds < 0)
			{
				strRet = "m"; // Minus
				nSeconds = -nSeconds;
			}

			return strRet + nSeconds.ToHex();
		}


		/// <summary>
		/// Reads the whole file into memory through the FileStream ReadAllBytes extension before
		/// hashing it.
		/// </summary>
		public static byte[] ComputeMD5Hash(string strFilePath)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			using (FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
			{
				var o = fs.ReadAllBytes().ComputeMD5Hash();
				DebugTime("COMPUTE MD5 HASH: " + strFilePath, dfStart);
				return o;
			}
		}

		/// <summary>
		/// Unlike GetLastWriteTime, the raw value is returned, including the pre-1900 value given
		/// for a missing file.
		/// </summary>
		public static DateTime GetLastWriteTimeEx(string strPath)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			var o = System.IO.File.GetLastWriteTime(strPath);
			DebugTime("GET LAST WRITE TIME EX: " + strPath, dfStart);
			return o;
		}

		public static DateTime GetLastWriteTimeUtcEx(string strPath)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			var o = System.IO.File.GetLastWriteTimeUtc(strPath);
			DebugTime("GET LAST WRITE TIME UTC EX: " + strPath, dfStart);
			return o;
		}

		public static void SetLastWriteTimeUtcEx(string strPath, DateTime dtDate)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			System.IO.File.SetLastWriteTimeUtc(strPath, dtDate);
			DebugTime("SET LAST TIME UTC EX: " + strPath, dfStart);
		}

		/// <summary>
		/// Does nothing for a missing file; otherwise IOExceptions from the delete are retried for
		/// up to nTimeoutMS.
		/// </summary>
		public static void Delete(string strPath, int nTimeoutMS = 1000)
		{
			if (Exists(strPath))
			{
				double dfStart = MEX.GlobalStopwatch.ElapsedMS;
				ProcessUntilSuccess(() => System.IO.File.Delete(strPath), nTimeoutMS);
				DebugTime("FILE DELETE: " + strPath, dfStart);
			}
		}

		public static bool Exists(Uri uri)
		{

			return File.Exists(uri.LocalPath);
		}
		public static bool Exists(string strPath)
		{
			// A path for which IsEmptyTrim holds returns false with no disk check and no log line.
			if (strPath.IsEmptyTrim())
				return false;

			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			bool o = System.IO.File.Exists(strPath);
			DebugTime("FILE EXISTS: " + strPath, dfStart);
			return o;
		}

		public static IEnumerable<string> ReadLinesEx(string strPath)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			// The logged time covers only the call, not the later reading of the lines.
			var o = System.IO.File.ReadLines(strPath);
			DebugTime("READ LINES EX: " + strPath, dfStart);
			return o;
		}

		public static string ReadAllText(string strPath, Encoding encoding)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			string o = System.IO.File.ReadAllText(strPath, encoding);
			DebugTime("READ ALL TEXT: " + strPath, dfStart);
			return o;
		}

		public static string ReadAllText(string strPath)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			string o = System.IO.File.ReadAllText(strPath);
			DebugTime("FILE READ: " + strPath, dfStart);
			return o;
		}

		/// <summary>
		/// Writes the message, the milliseconds elapsed since dfStart and the current stopwatch
		/// reading, both rounded to 6 decimals.
		/// </summary>
		static void DebugTime(string strHlaska, double dfStart)
		{
			if (!MEX.GlobalStopwatch.USE_DEBUG_WINDOW_OUTPUT)
				return;
			double dfNyni = MEX.GlobalStopwatch.ElapsedMS;

			System.Diagnostics.Debug.WriteLine(string.Format("{0}   [  {1}\t{2} ]", strHlaska, Math.Round(dfNyni - dfStart, 6), Math.Round(dfNyni, 6)));
		}

		public static byte[] ReadAllBytes(string strPath)
		{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			var o = System.IO.File.ReadAllBytes(strPath);
			DebugTime("READ ALL BYTES: " + strPath, dfStart);
			return o;
		}

		/// <summary>
		/// Creates the parent directory, then retries on IOException for the default 1000 ms.
		/// </summary>
		public static void WriteAllText(string strPath, string strContent)
		{
			Directory.CreateDirForFile(strPath);
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			ProcessUntilSuccess(() => System.IO.File.WriteAllText(strPath, strContent));

			DebugTime("WRITE ALL TEXT: " + strPath, dfStart);
		}

		/// <summary>
		/// Starts the append on a task and returns without waiting. Exceptions from the task are
		/// not seen by this caller, and separate calls may append in any order; the logged time
		/// covers only starting the task.
		/// </summary>
		public static void AppendAllText_Async(string strPath, string strContent, bool bDoNotCheckDirectory, int nWaitMS=1000)
			{
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			Task oTask = new Task(() => AppendAllTextEx(strPath, strContent, bDoNotCheckDirectory, nWaitMS), TaskCreationOptions.RunContinuationsAsynchronously);
			oTask.Start();

			DebugTime("APPEND ALL TEXT ASYNC: " + strPath, dfStart);
		}

		/// <summary>
		/// Passing bDoNotCheckDirectory as true skips creating the parent directory.
		/// </summary>
		public static void AppendAllTextEx(string strPath, string strContent, bool bDoNotCheckDirectory, int nWaitMS = 1000) // 1 s
		{
			if (!bDoNotCheckDirectory)
				Directory.CreateDirForFile(strPath);
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;
			ProcessUntilSuccess(() => System.IO.File.AppendAllText(strPath, strContent), nWaitMS);

			DebugTime("APPEND ALL TEXT EX: " + strPath, dfStart);
		}

		/// <summary>
		/// Invokes action at least once, even with nWaitMS 0. An IOException is recorded and
		/// retried after a 1 ms sleep until DateTime.Now reaches the deadline, and then the last
		/// one is rethrown; any other exception propagates at once. Example: with the default 1000
		/// ms, a file locked for 300 ms is written on a later try.
		/// </summary>
		static void ProcessUntilSuccess(Action action, int nWaitMS = 1000) // 1 s
		{
			Exception exs = null;
			DateTime dtEnd = DateTime.Now.AddMilliseconds(nWaitMS);

			int nCount = 0;
			for (;;)
			{
				try
				{
					action.Invoke();
					if (nCount > 0)
						System.Diagnostics.Debug.WriteLine(string.Format("AppendAllText waited {0} cycles", nCount));
					break; // ZAPSÁNO PŘEDČASNĚ
				}
				catch (IOException ex)
				{
					exs = ex;
					System.Diagnostics.Debug.WriteLine(ex.Message);
				}
				catch (Exception)
				{
					throw;
				}

				if (DateTime.Now >= dtEnd)
				{
					if (exs != null)
						throw exs;
					throw new Exception("Nespecifikovaná chyba");
				}
				
				Thread.Sleep(1); // 1 miliseconda - POKUD SE UVOLNILO SOUBOR, DÁVÁ CO NEJDŘÍVE NAJEVO
				++nCount;
				// MŮŽE TO BÝT AŽ SEKUNDA, NEŽ SE SOUBOR UVOLNÍ
			}
		}

		/// <summary>
		/// Uses the same retry as WriteAllText, but with a default limit of 2000 ms.
		/// </summary>
		public static void WriteAllBytes(string strPath, byte[] arrData, int nWaitMS=2000)
		{
			Directory.CreateDirForFile(strPath);
			double dfStart = MEX.GlobalStopwatch.ElapsedMS;

			ProcessUntilSuccess(() => System.IO.File.WriteAllBytes(strPath, arrData),nWaitMS);

			DebugTime("WRITE ALL BYTES: " + strPath, dfStart);
		}

		/// <summary>
		/// Reads the HRESULT by serializing the exception into a SerializationInfo and taking its
		/// "HResult" entry.
		/// </summary>
		internal static int GetHResult(IOException ex)
		{
			var info = new System.Runtime.Serialization.SerializationInfo(typeof(IOException), new System.Runtime.Serialization.FormatterConverter());
			ex.GetObjectData(info, default(System.Runtime.Serialization.StreamingContext));
			return info.GetInt32("HResult");
		}
	}
}
