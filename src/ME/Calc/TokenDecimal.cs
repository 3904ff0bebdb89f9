/*
 * A fixed numeric operand; Value returns the decimal boxed as object.
 */
namespace ME.Calc;

public class TokenDecimal : Token
{
    private decimal DecValue { get; }

    public override object Value => DecValue;

    public TokenDecimal (decimal decValue)
    {
        DecValue = decValue;
    }
}
