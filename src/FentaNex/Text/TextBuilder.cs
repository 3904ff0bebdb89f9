/*
 * Accumulates text in a growable char array, with line breaks chosen by Mode (CRLF or LF). Every
 * append goes through EnsureSpace, which grows Buffer via NormalizeRequiredSpace and then writes
 * after Length. Only the first Length characters of Buffer are content; ToString, the indexer,
 * IsAtPos and IndexOf read just that range. Numbers and dates use the invariant culture unless a
 * provider is passed. Replace rebuilds into a second builder and adopts its buffer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Sys.Globalization;

namespace FentaNex.Text
{
	public enum TextBuilderMode
	{
		CRLF,
		LF
	}

	[DebuggerDisplay("{DebugText}")]
	public class TextBuilder
	{
		/// <summary>
		/// Smallest buffer size; capacities grow from here by doubling, so every buffer length is
		/// 16 times a power of two.
		/// </summary>
		private const int MIN_LENGTH = 16;

		public TextBuilder() :
			this(TextBuilderMode.CRLF)
		{
		}

		public TextBuilder(TextBuilderMode mode) :
			this(MIN_LENGTH, mode)
		{
		}

		public TextBuilder(int nCapacity, TextBuilderMode mode)
		{
			if (nCapacity < 0)
				throw new ArgumentOutOfRangeException();

			// Rejects any enum value other than the two defined modes before allocating.
			switch (mode)
			{
				default:
					throw new ArgumentOutOfRangeException();
				case TextBuilderMode.CRLF:
				case TextBuilderMode.LF:
					break;
			}

			// A request of 0 becomes 16, and a request of 20 becomes 32.
			nCapacity = NormalizeRequiredSpace(nCapacity);

			Buffer = new char[nCapacity];
			Length = 0;
			Mode = mode;
		}

		public TextBuilder(string strValue, TextBuilderMode mode) :
			this(strValue.Length, mode)
		{
			Append(strValue);
		}

		/// <summary>
		/// Only resets Length; the old characters stay in Buffer until later appends overwrite
		/// them.
		/// </summary>
		public void Clear()
		{
			Length = 0;
		}
		public TextBuilder AppendLine(string strText)
		{
			Append(strText); ;
			AppendLineIfNeeded();

			return this;
		}
		/// <summary>
		/// Checking for '\n' covers both CRLF and LF endings; an empty builder still gets a break
		/// because LastChar is then '\0'.
		/// </summary>
		public TextBuilder AppendLineIfNeeded()
		{
			if (LastChar != '\n')
				AppendLine();

			return this;
		}
		public TextBuilder AppendLine()
		{
			switch (Mode)
			{
				case TextBuilderMode.CRLF:
					Append("\r\n");
					break;
				case TextBuilderMode.LF:
					Append('\n');
					break;
				default:
					throw new NotImplementedException();
			}

			return this;
		}

		public TextBuilder Line(bool bDoLF)
		{
			if (bDoLF)
				AppendLine();

			return this;
		}

		public TextBuilder AppendNotNull(string strText)
		{
			if (strText != null)
				Append(strText);

			return this;
		}
		public TextBuilder Append(string strText)
		{
			if (strText.IsEmpty())
				return this;

			// Space must be ensured first so the copy at offset Length lands inside Buffer.
			EnsureSpace(Length + strText.Length);
			strText.CopyTo(0, Buffer, Length, strText.Length);
			Length += strText.Length;

			return this;
		}
		public TextBuilder Append(TextBuilder tb)
		{
			if (tb.Length == 0)
				return this;

			EnsureSpace(Length + tb.Length);
			// Copies only tb's first Length characters, not its whole buffer.
			Array.Copy(tb.Buffer, 0, Buffer, Length, tb.Length);
			Length += tb.Length;

			return this;
		}

		public TextBuilder Append(char c)
		{
			EnsureSpace(Length + 1);
			Buffer[Length++] = c;
			return this;
		}

		public TextBuilder Append(int nValue)
		{
			return Append(nValue, Culture.Invariant);
		}
		public TextBuilder Append(int nValue, IFormatProvider provider)
		{
			string strValue = Convert.ToString(nValue, provider);
			return Append(strValue);
		}
		public TextBuilder Append(long lValue)
		{
			return Append(lValue, Culture.Invariant);
		}
		public TextBuilder Append(long lValue, IFormatProvider provider)
		{
			string strValue = Convert.ToString(lValue, provider);
			return Append(strValue);
		}
		public TextBuilder Append(decimal decValue)
		{
			return Append(decValue, Culture.Invariant);
		}
		public TextBuilder Append(decimal decValue, IFormatProvider provider)
		{
			string strValue = Convert.ToString(decValue, provider);
			return Append(strValue);
		}
		public TextBuilder Append(ulong ulValue)
		{
			return Append(ulValue, Culture.Invariant);
		}
		public TextBuilder Append(ulong ulValue, IFormatProvider provider)
		{
			string strValue = Convert.ToString(ulValue, provider);
			return Append(strValue);
		}
		public TextBuilder Append(DateTime dtValue)
		{
			return Append(dtValue, Culture.Invariant);
		}
		public TextBuilder Append(DateTime dtValue, IFormatProvider provider)
		{
			string strValue = Convert.ToString(dtValue, provider);
			return Append(strValue);
		}

		/// <summary>
		/// Shrinks Length by one and blanks the freed slot; an empty builder is left as is.
		/// </summary>
		public void RemoveLastChar()
		{
			if (Length > 0)
				Buffer[--Length] = '\0';
		}

		/// <summary>
		/// Reallocates only when the needed total exceeds the array, and copies just the Length
		/// live characters.
		/// </summary>
		private void EnsureSpace(int nRequiredSpace)
		{
			if (nRequiredSpace > Buffer.Length)
			{
				nRequiredSpace = NormalizeRequiredSpace(nRequiredSpace);

				char[] bufferNew = new char[nRequiredSpace];
				Array.Copy(Buffer, bufferNew, Length);

				Buffer = bufferNew;
			}
		}

		public override string ToString()
		{
			return new string(Buffer, 0, Length);
		}

		public char this[int nIdx]
		{
			get
			{
				if (nIdx < 0 || nIdx >= Length)
					throw new ArgumentOutOfRangeException();

				return Buffer[nIdx];
			}
			set
			{
				if (nIdx < 0 || nIdx >= Length)
					throw new ArgumentOutOfRangeException();

				Buffer[nIdx] = value;
			}
		}


		/// <summary>
		/// Doubles from 16 until the request fits, so 100 goes 16, 32, 64, 128. Counting in a long
		/// lets the doubling pass Int32.MaxValue without wrapping, and that case throws.
		/// </summary>
		private int NormalizeRequiredSpace(int nRequiredSpace)
		{
			long lNormalized = MIN_LENGTH;

			while (nRequiredSpace > lNormalized)
				lNormalized <<= 1;

			if (lNormalized > Int32.MaxValue)
				throw new OutOfMemoryException();

			return (int)lNormalized;
		}

		/// <summary>
		/// Backing storage; slots from Length onward hold no content.
		/// </summary>
		char[] Buffer;

		public int Length { get; private set; }

		public TextBuilderMode Mode { get; set; }

		public char LastChar
		{
			get
			{
				if (Length < 1)
					return '\0';

				return Buffer[Length - 1];
			}
		}

		private string DebugText
		{
			get
			{
				return ToString();
			}
		}

		public TextBuilder Replace(string strTextOld, string strTextNew)
		{
			// An empty strTextOld must be excluded: IsAtPos would match it everywhere, and the
			// loop would never advance.
			if (IndexOf(strTextOld) < 0 || strTextOld.Length == 0)
				return this;

			TextBuilder tb = new TextBuilder(Length, Mode);
			// Matches are taken left to right without overlap, so replacing "aa" in "aaa" with "b"
			// gives "ba".
			for (int nIdx = 0; nIdx < Length;)
			{
				if (IsAtPos(strTextOld, nIdx))
				{
					tb.Append(strTextNew);
					nIdx += strTextOld.Length;
				}
				else
				{
					tb.Append(this[nIdx++]);
				}
			}

			// Adopts tb's array instead of copying it; tb is not used afterwards.
			Buffer = tb.Buffer;
			Length = tb.Length;

			return this;
		}

		public bool IsAtPos(string strMatch, int nPos)
		{
			// A match that would run past Length fails instead of reading unused buffer slots.
			if (nPos < 0 || nPos + strMatch.Length > Length)
				return false;

			for (int nIdx = 0; nIdx < strMatch.Length; nIdx++)
				if (Buffer[nPos + nIdx] != strMatch[nIdx])
					return false;

			return true;
		}

		public int IndexOf(string strMatch)
		{
			return IndexOf(strMatch, 0);
		}

		public int IndexOf(string strMatch, int nStart)
		{
			if (strMatch == null)
				throw new ArgumentNullException();

			if (nStart < 0 ||
				nStart > Length)
				throw new ArgumentOutOfRangeException();

			// An empty pattern matches at nStart itself.
			if (strMatch.Length <= 0)
				return nStart;

			// One past the last start where the pattern still fits. With Length 10 and a
			// 3-character pattern, starts 0 through 7 are scanned; a pattern longer than the text
			// skips the loop and yields -1.
			int VALMAX = (Length - strMatch.Length) + 1;

			char c = strMatch[0];

			for (int nIdx = nStart; nIdx < VALMAX; nIdx++)
			{
				// A cheap first-character test runs before the full comparison.
				if (Buffer[nIdx] != c)
					continue;

				if (IsAtPos(strMatch, nIdx))
					return nIdx;
			}

			return -1;
		}
	}
}
