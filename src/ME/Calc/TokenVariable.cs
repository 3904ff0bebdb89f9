/*
 * An operand that stores an identifier and its lookup delegate, so the value is fetched only when
 * Value is read. Each read calls the delegate again, so later reads can give different results.
 * Parse in this code resolves identifiers to TokenDecimal instead.
 */
using System;

namespace ME.Calc;

public class TokenVariable : Token
{
    private string Ident { get; }

    private Func<string, decimal> GetDecimalValue { get; }

    public override object Value => GetDecimalValue(Ident);

    public TokenVariable (string strIdent, Func<string, decimal> getDecimalValue)
    {
        Ident = strIdent;
        GetDecimalValue = getDecimalValue;
    }
}
