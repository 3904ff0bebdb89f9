/*
 * Holds a local file path and caches its contents. EnsureBytes reads the file once into Bytes, and
 * EnsureText decodes those bytes once into Text, skipping a leading byte order mark.
 */
using System;
using System.Text;
using FentaNex.Sys;
namespace FentaNex.IO
{
	public class FileCombo
	{
		public string   LocalFilePath;
		public DateTime LastWriteTime;

		public byte[] Bytes;
		public byte[] GZippedBytes;

		public string Text { get; private set; }

		public byte[] EnsureBytes()
		{
			if (LocalFilePath.IsEmpty())
				throw new Exception("Není nastavena LocalFilePath");

			if (Bytes == null)
				Bytes = File.ReadAllBytes(LocalFilePath);

			return Bytes;
		}

		public string EnsureText(Encoding encoding)
		{
			// Once Text is set it is returned as is, even if a different encoding is passed later.
			if (Text != null)
				return Text;
			if (encoding == null)
				throw new ArgumentNullException("encoding");

			EnsureBytes();

			int nByteOrderMarkLen = 0;

			// Only the mark's bytes are skipped; the caller's encoding is still used for decoding.
			if (Bytes.StartsWith(FentaNex.Text.Constant.ByteOrderMark_UTF8))
				nByteOrderMarkLen = FentaNex.Text.Constant.ByteOrderMark_UTF8.Length;
			else
			if (Bytes.StartsWith(FentaNex.Text.Constant.ByteOrderMark_UTF16_BigEndian))
				nByteOrderMarkLen = FentaNex.Text.Constant.ByteOrderMark_UTF16_BigEndian.Length;
			else
			if (Bytes.StartsWith(FentaNex.Text.Constant.ByteOrderMark_UTF16_LittleEndian))
				nByteOrderMarkLen = FentaNex.Text.Constant.ByteOrderMark_UTF16_LittleEndian.Length;

			Text = encoding.GetString(Bytes, nByteOrderMarkLen, Bytes.Length-nByteOrderMarkLen);

			return Text;
		}
	}
}
