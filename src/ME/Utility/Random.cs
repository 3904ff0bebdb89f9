/*
 * Makes a 22-character ID from a fresh GUID: its bytes go to Base64, the cut to 22 drops the
 * trailing "==" padding of a 16-byte input, and "/" and "+" become "_".
 */
using System;
using FentaNex.Sys;

namespace ME.Utility;

public static class Random
{
	public static string GenerateUniqueID()
	{
		string uniqueID = Convert.ToString(Guid.NewGuid());
		uniqueID = uniqueID.Replace("-", "");
		byte[] guidBytes = uniqueID.HexToBytes();
		string base64String = Convert.ToBase64String(guidBytes);
		base64String = base64String.Replace("/", "_").Substring(0, 22);
		base64String = base64String.Replace("+", "_").Substring(0, 22);
		return base64String;
	}
}
