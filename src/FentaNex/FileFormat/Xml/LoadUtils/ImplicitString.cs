/*
 * Wraps a string loaded from XML. Its setter applies the length limits given to the constructor,
 * and it converts implicitly to string and compares and hashes by Value.
 */
using FentaNex.Sys;

namespace FentaNex.FileFormat.Xml.LoadUtils {
[System.Diagnostics.DebuggerDisplay( "{Value}" )]
public class ImplicitString {
private int? Length { get; }
private int? MinLength { get; }
private int? MaxLength { get; }
private string Pattern { get; }
private string strValue;
public static implicit operator string( ImplicitString s ) => s?.Value;
public string Value {
get => strValue;
set {
// The exact-length check is skipped for an empty value, so a field with Length 3 still accepts "".
// The maximum and minimum checks run on every assignment.
if( Length.HasValue && value.IsNotEmpty() )
value.CheckExactLenght( Length.Value );
if( MaxLength.HasValue )
value.CheckMaxLenght( MaxLength.Value );
if( MinLength.HasValue )
value.CheckMinLenght( MinLength.Value );
strValue = value; } }
public ImplicitString ( int? nLength, int? nMinLength, int? nMaxLength, string strPattern )
{
this.Length = nLength;
this.MinLength = nMinLength;
this.MaxLength = nMaxLength;
this.Pattern = strPattern;
}
public override bool Equals ( object obj )
{
ImplicitString converted = obj as ImplicitString;
return this.Value.EqualsSafe( converted?.Value );
}
public override int GetHashCode()
{
return Value.GetHashCodeSafe();
}
}
}
