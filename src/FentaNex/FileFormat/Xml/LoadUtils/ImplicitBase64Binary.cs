/*
 * Wraps a nullable byte array loaded from XML. It converts implicitly to byte[], giving null for a
 * null wrapper, prints as Base64, and compares and hashes by the array contents through EqualsSafe
 * and GetHashCodeSafe.
 */
using FentaNex.Sys;
using System;

namespace FentaNex.FileFormat.Xml.LoadUtils {
public class ImplicitBase64Binary {
private int? Length { get; }
private int? MinLength { get; }
private int? MaxLength { get; }
private string Pattern { get; }
private byte[] arrValue;
public static implicit operator byte[]( ImplicitBase64Binary s ) => s?.Value;
public byte[] Value { get => arrValue; set => arrValue = value; }
public ImplicitBase64Binary ()
{
}
public override string ToString()
{
if( null == Value )
return null;
// InsertLineBreaks breaks the Base64 text every 76 characters.
return Convert.ToBase64String( Value, Base64FormattingOptions.InsertLineBreaks );
}
public override bool Equals ( object obj )
{
var converted = obj as ImplicitBase64Binary;
return this.Value.EqualsSafe( converted?.Value );
}
public override int GetHashCode()
{
return Value.GetHashCodeSafe();
}
}
}
