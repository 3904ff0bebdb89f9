using System;
using System.Globalization;

namespace ME.Calc;

/// <summary>
/// Vyhodnocuje vzorec: Parser z textu udělá řadu tokenů na Stack, pak se opakovaně provede
/// operátor s nejvyšší prioritou (při shodě ten nejlevější), až zbude jediná hodnota.
/// </summary>
public static class Calculator
{
    /// <summary>
    /// Prázdný vzorec dává 0. Výsledek porovnání a logických operátorů je 1 nebo 0.
    /// </summary>
    public static decimal Compute (string strText, Func<string, decimal> funGetDecimalValue)
    {
        Stack stack = new Stack();
        new Parser(funGetDecimalValue).Parse(strText, stack);
        if (stack.Count == 0)
            return 0M;

        while (stack.Count > 1)
        {
            int nIndex = -1;
            int nPriority = int.MinValue;
            for (int i = 0; i < stack.Count; i++)
            {
                TokenOperator oper = stack[i] as TokenOperator;
                if (oper != null && oper.Priority > nPriority)
                {
                    nPriority = oper.Priority;
                    nIndex = i;
                }
            }
            // Dvě hodnoty vedle sebe bez operátoru
            if (nIndex < 0)
                throw new ExceptionSyntaxError();
            ((TokenOperator)stack[nIndex]).Process(stack, nIndex);
        }

        return GetDecimal(stack[0].Value);
    }

    public static decimal GetDecimal (object objValue)
    {
        return Convert.ToDecimal(objValue, CultureInfo.InvariantCulture);
    }
}
