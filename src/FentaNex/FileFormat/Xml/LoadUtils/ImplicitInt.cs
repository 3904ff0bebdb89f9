/*
 * Wraps a nullable int loaded from XML, with an implicit conversion to int? and en-US text output.
 * Equals and GetHashCode go through Value, so an argument that is not an ImplicitInt is compared
 * as null.
 */
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml.LoadUtils {
[System.Diagnostics.DebuggerDisplay( "{Value}" )]
public class ImplicitInt {
private int? Length { get; }
private int? MinLength { get; }
private int? MaxLength { get; }
private string Pattern { get; }
private int? nValue;
public static implicit operator int?( ImplicitInt s ) => s?.Value;
public int? Value { get => nValue; set => nValue = value; }
public ImplicitInt ()
{
}
public override string ToString()
{
if( !Value.HasValue )
return null;
return Value.Value.ToString( FentaNex.Sys.Globalization.Culture.enUS );
}
public override bool Equals ( object obj )
{
var converted = obj as ImplicitInt;
return this.Value.EqualsSafe( converted?.Value );
}
public override int GetHashCode()
{
return Value.GetHashCodeSafe();
}
}
}
