/*
 * Wraps a nullable double loaded from XML, with an implicit conversion to double?, en-US text
 * output, equality and hashing based on Value, and a conversion to decimal.
 */
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml.LoadUtils {
[System.Diagnostics.DebuggerDisplay( "{Value}" )]
public class ImplicitDouble {
private int? Length { get; }
private int? MinLength { get; }
private int? MaxLength { get; }
private string Pattern { get; }
private double? dfValue;
public static implicit operator double?( ImplicitDouble s ) => s?.Value;
public double? Value { get => dfValue; set => dfValue = value; }
public ImplicitDouble ()
{
}
/// <summary>
/// Returns decDefault when no value is set. Otherwise it hands the conversion to the nullable
/// double's ToDecimalOrDefault extension with the same default.
/// </summary>
public decimal ToDecimalOrDefault ( decimal decDefault = 0M )
{
if( !Value.HasValue )
return decDefault;
return Value.ToDecimalOrDefault( decDefault );
}
public override string ToString()
{
if( !Value.HasValue )
return null;
return Value.Value.ToString( FentaNex.Sys.Globalization.Culture.enUS );
}
public override bool Equals ( object obj )
{
var converted = obj as ImplicitDouble;
return this.Value.EqualsSafe( converted?.Value );
}
public override int GetHashCode()
{
return Value.GetHashCodeSafe();
}
}
}
