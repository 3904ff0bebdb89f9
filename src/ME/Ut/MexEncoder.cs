using System;
using FentaNex.Sys;
using FentaNex.IO;
using System.Security.Cryptography;

namespace ME.Ut
{
/// <summary>
/// Zajišťuje šifrování souborů odesílaných do systému.
/// Kódování:
/// Vytvoří se 32bitové náhodné číslo, které určuje počáteční pozici v klíči.
/// Před data se přidá 12B hlavička: 8B konstantní text "MEX-1.00" a 4B s tímto číslem.
/// Data se pak xorují s klíčem.
/// </summary>
public class MexEncoder
{
		
		private static byte[] ArrKey { get; } = new byte[]{ 0x00 }; // key placeholder
		
	/// <summary>
	/// Hlavička zabírá 12 bytů
	/// </summary>
	const int STAT_HEADER_LENGTH = 12;


		
		/// <summary>
		/// Empty input gives only the 12-byte header.
		/// </summary>
		public static byte[] EncryptData(byte[] arrSourceData)
		{
			int nLen = arrSourceData.Length; // délka dat

			// Casting to uint keeps the bit pattern of a negative int.
			uint nKeyPos = (uint)Random.RandomInt(); // náhodná pozice v klíèi

			byte[] arrTargetData = new byte[nLen + STAT_HEADER_LENGTH];

			// Hlavicka: MEX-1.00,cislo
			arrTargetData[0] = (byte)'M';
			arrTargetData[1] = (byte)'E';
			arrTargetData[2] = (byte)'X';
			arrTargetData[3] = (byte)'-';
			arrTargetData[4] = (byte)'1';
			arrTargetData[5] = (byte)'.';
			arrTargetData[6] = (byte)'0';
			arrTargetData[7] = (byte)'0';

			// The position is stored low byte first (little-endian).
			arrTargetData[8] = (byte)(nKeyPos);
			arrTargetData[9] = (byte)(nKeyPos >> 8);
			arrTargetData[10] = (byte)(nKeyPos >> 16);
			arrTargetData[11] = (byte)(nKeyPos >> 24);

			// The header keeps the full 32-bit value, and only here is it reduced modulo the key
			// length, so a decoder must do the same. For example, with a 256-byte key, a stored
			// 1000 starts at position 232.
			nKeyPos %= (uint)ArrKey.Length;
			
			for (int n = 0; n < nLen; n++) // pøes všechna data
			{
				byte nSourceByte = arrSourceData[n]; // bìžnı byte dat
				byte nKeyByte = ArrKey[nKeyPos]; // key byte
				arrTargetData[n + STAT_HEADER_LENGTH] = (byte)(nKeyByte ^ nSourceByte); // xorolej oba byty
				nKeyPos++; // posouvej klíè o jedna
				// Wrapping to zero makes the key repeat over data longer than the key.
				if (nKeyPos >= ArrKey.Length) nKeyPos = 0; // a pokud je pøeteèenı, vra na zaèátek
			}

			return arrTargetData;
		}


		public void EncryptFile(string strSourcePath, string strTargetPath)
		{
			byte[] arrSourceData = File.ReadAllBytes(strSourcePath);
			byte[] arrTargetData = EncryptData(arrSourceData);

			File.WriteAllBytes(strTargetPath, arrTargetData, 2000);
		}
#region Constructors
public MexEncoder()
		{
			
		}
#endregion
		
}
}
