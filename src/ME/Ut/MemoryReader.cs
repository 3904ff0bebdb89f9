using System;
using System.IO;
namespace ME.Ut
{
	/// <summary>
	/// The MemoryReader class is inherited from the TextReader class. It enables simple reading
	/// from a preloaded string..
	/// </summary>
	public class MemoryReader : System.IO.TextReader
	{
		/// <summary>
		/// Initializes an instance of the ME.Ut.MemoryReader class.
		/// </summary>
		/// <param name="strNewData">the preloaded string</param>
		public MemoryReader(string strNewData)
		{
			this.strData = strNewData;
			nPosition = 0;
		}

		/// <summary>
		/// Closes this MemoryReader and releases any system resources associated 
		/// with it.
		/// </summary>
		public override void Close()
		{
			// After Close, strData is null, so every other member throws until a new reader is
			// made.
			strData = null;
			nPosition = 0;
			base.Close();
		}


		/// <summary>
		/// Determines whether the specified Object is equal to the current Object.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Equality and hashing follow the wrapped string, not the reader or its position, so a
			// reader equals a string with the same text.
			return strData.Equals(obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing
		/// algorithms and data structures like a hash table.
		/// </summary>
		public override int GetHashCode()
		{
			return strData.GetHashCode();
		}


		/// <summary>
		/// Reads the next character without changing the state of the reader or the character source.
		/// Returns the next available character without actually reading it from the input stream.
		/// </summary>
		/// <returns>An integer representing the next character to be read, or -1 if no more characters are available.</returns>
		public override int Peek()
		{
			// Using >= covers the empty string; the char is widened to int, so -1 can only mean
			// end of input.
			if (nPosition >= strData.Length) return -1;
			return strData[nPosition];
		}


		/// <summary>
		/// Reads the next character from the input string and advances the character position by one character.
		/// </summary>
		/// <returns>The next character from the input string, or -1 if no more characters are available.</returns>
		public override int Read()
		{
			if (nPosition >= strData.Length) return -1;
			// The post-increment returns the current char and then moves past it.
			return strData[nPosition++];
		}

		/// <summary>
		/// Returns a string that represents the current Object.
		/// </summary>
		public override string ToString()
		{
			return strData.ToString();
		}


		/// <summary>String.</summary>
		private string strData;
		/// <summary>Actual reading position.</summary>
		private int nPosition;
	}
}
