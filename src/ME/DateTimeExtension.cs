/*
 * Bridges DateTime and nullable DateTime by treating DateTime.MinValue as the "no date" marker,
 * and can also turn a date into bytes with BinaryFormatter.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ME;

public static class DateTimeExtension
{
	public static byte[] Serialize(this DateTime dtDate)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, dtDate);
			return stream.ToArray();
		}
	}

	/// <summary>
	/// MinValue maps to null and any other date passes through unchanged; FromDateTimeX maps null
	/// back to MinValue.
	/// </summary>
	public static DateTime? ToDateTimeX(this DateTime dtDate)
	{
		if (dtDate != DateTime.MinValue) return dtDate;
		return null;
	}

	public static DateTime? ToDateTimeXOrNull(this DateTime dtDate)
	{
		if (dtDate != DateTime.MinValue) return dtDate;
		return null;
	}

	public static DateTime FromDateTimeX(this DateTime? dtDate)
	{
		if (!dtDate.HasValue) return DateTime.MinValue;
		return dtDate.Value;
	}
}
