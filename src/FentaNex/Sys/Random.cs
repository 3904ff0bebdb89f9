/*
 * Produces random identifiers and codes. RandomInt is the source of randomness for the code and
 * digit builders, which call it once per character. It draws 32-bit values from one shared
 * cryptographic generator and maps them onto a half-open range. GenerateUniqueID instead takes its
 * randomness from a new GUID.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FentaNex.Sys
{
    public static class Random
    {
		public static string GenerateUniqueID()
		{
			string strUID = Convert.ToString(System.Guid.NewGuid());
			strUID = strUID.Replace("-", "");
			byte[] bytesID = strUID.HexToBytes();
			string strBase64 = Convert.ToBase64String(bytesID);

			// Sixteen bytes encode to 24 Base64 characters ending in "==" padding, so the first 22
			// are kept; '/' and '+' both become '_', which also makes the ID usable inside paths.
			strBase64 = strBase64.Replace("/", "_").Substring(0, 22);
			strBase64 = strBase64.Replace("+", "_").Substring(0, 22);

			return strBase64;
		}
		public static string CreateRandomCodeForHumans(int nCodeLength)
		{
			if(nCodeLength < 1)
				throw new ArgumentOutOfRangeException("nCodeLength");

			char[] chrsRes = new char[nCodeLength];

			for(int i = 0; i < nCodeLength; i++)
				chrsRes[i] = CreateHumanCodeChar();

			return new string(chrsRes);
		}
		private static char CreateHumanCodeChar()
		{
			char chr = '0';
			int nPos;

			while(true)
			{
				// Draws 0 to 35, mapping 0–9 to digits and 10–35 to 'A'–'Z'; '0' and 'O' are
				// redrawn, leaving 34 possible characters.
				nPos = RandomInt(0, 36);

				if(nPos < 10)
					chr = (char)('0' + nPos);
				else
					chr = (char)('A' + (nPos - 10));

				switch(chr)
				{
					case 'O':
					case '0':
						break;
					default:
						return chr;
				}
			}
		}
        public static string RandomNumberOfSize(int nSize)
        {
            StringBuilder builder = new StringBuilder();
            for(int i = 0; i < nSize; i++)
            {
                // nMax is exclusive, so each digit is 0–9; a leading zero can occur, and an nSize
                // of 0 or less gives "".
                int ch = Random.RandomInt(0, 10);
                string c = ch.ToString();
                builder.Append(c[0]);
            }
            return builder.ToString();
        }
        public static int RandomInt(int nMin, int nMax)
        {
            if(nMin > nMax)
                throw new ArgumentOutOfRangeException("nMin");
            if(nMin == nMax)
                return nMin;

            // nMax is exclusive; the span is computed in long so a range wider than int does not
            // overflow.
            ulong range = (ulong)((long)nMax - nMin);
            // Limit is the largest multiple of range not above 2^32, so value % range is unbiased;
            // for range 36, 2^32 % 36 is 4, limit is 4294967292, and the top 4 values are redrawn.
            ulong limit = (1UL << 32) - ((1UL << 32) % range);
            byte[] bytes = new byte[4];
            ulong value;
            do
            {
                Rand.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            }
            while(value >= limit);

            return (int)(nMin + (long)(value % range));
        }
		private static readonly RandomNumberGenerator Rand = RandomNumberGenerator.Create();
    }
}
