/*
 * Extension helpers that read a whole FileStream or replace its content. RewriteAllText and
 * ReadToEnd wrap the stream in a writer or reader whose disposal also closes the stream, so the
 * stream cannot be used after them.
 */
using FentaNex.Sys;
using System;
using System.IO;
using System.Text;

namespace FentaNex.IO
{
	public static class FileStream_Extensions
	{
		public static void RewriteAllText(this FileStream file, string strText)
		{
			file.ClearAll();
			using (StreamWriter sw = new StreamWriter(file))
			{
				sw.Write(strText);
			}
		}

		public static string ReadAllText(this FileStream file)
		{
			byte[] arr = file.ReadAllBytes();
			// Decodes as UTF-8 whatever the file's actual encoding is, and keeps any byte order
			// mark as a character.
			return System.Text.Encoding.UTF8.GetString(arr);
		}

		public static byte[] ReadAllBytes(this FileStream file)
		{
			file.SeekToBegin();

			long nLength = file.Length;
			if (nLength > int.MaxValue)
				throw new Exception("File is too long");

			byte[] arr = new byte[nLength];
			file.Read(arr, 0, (int)nLength);

			return arr;
		}

		public static string ReadToEnd(this FileStream file)
		{
			using (StreamReader sr = new StreamReader(file))
			{
				return sr.ReadToEnd();
			}
		}

		public static void SeekToBegin(this FileStream file)
		{
			file.Seek(0, SeekOrigin.Begin);
		}

		public static void ClearAll(this FileStream file)
		{
			file.SeekToBegin();
			file.SetLength(0);
		}
	}
}
