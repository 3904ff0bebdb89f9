/*
 * Evaluates one binary operator, or a "( value )" group, directly inside a Stack and replaces
 * those tokens with the result. An operator's priority is the parenthesis base from Parse plus a
 * fixed relative rank, where higher numbers bind tighter. Arithmetic, comparison, logical and
 * bitwise operators read the neighbouring tokens at nIndex-1 and nIndex+1 and replace all three
 * with one TokenDecimal. Comparisons and logic yield 1 or 0. Process must be called with the index
 * at which this token itself sits.
 */
using System;

namespace ME.Calc;

public class TokenOperator : Token
{
    /// <summary>
    /// Base priority plus the relative rank. For example, '*' inside one pair of parentheses has
    /// 20+13=33.
    /// </summary>
    public int Priority { get; }

    private string Oper { get; }

    public override bool IsOperator => true;

    public string Operator => Oper;

    /// <summary>
    /// An operator has no numeric value. Reading it as an operand raises a syntax error.
    /// </summary>
    public override object Value => throw new ExceptionSyntaxError();

    public TokenOperator (string strOper, int nBasePriority)
    {
        Oper = strOper;
        // GetRelativePriority throws for any operator missing from its table, so such a token can
        // never be built.
        Priority = nBasePriority + GetRelativePriority(strOper);
    }

    /// <summary>
    /// The stack shrinks by two for each binary operator and for each parenthesis group.
    /// </summary>
    public void Process (Stack stack, int nIndex)
    {
        // The index must point at this token, because the neighbours are found relative to it.
        System.Diagnostics.Debug.Assert(stack[nIndex] == this);

        decimal decValA, decValB, decValC;

        switch (Oper)
        {
            case "+":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA + decValB;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "-":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA - decValB;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "*":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA * decValB;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "/":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    // Division by a zero decimal raises DivideByZeroException. This also holds for
                    // '%' below.
                    decValC = decValA / decValB;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case ">":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    // True gives 1 and false gives 0, so a result can feed further arithmetic or
                    // logic.
                    decValC = decValA > decValB ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "<":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA < decValB ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case ">=":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA >= decValB ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "<=":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA <= decValB ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "==":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA == decValB ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "!=":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA != decValB ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "&&":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    // Any nonzero value counts as true. Both operands are always read, so there is
                    // no short-circuit here.
                    decValC = decValA != 0M && decValB != 0M ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "||":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA != 0M || decValB != 0M ? 1 : 0;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "%":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = decValA % decValB;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "&":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    // Both operands are truncated to long toward zero, so 5.7 & 3 gives 5 & 3 = 1.
                    // A value outside the long range throws OverflowException.
                    decValC = (long)decValA & (long)decValB;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "|":
                {
                    Get2ValuesAround(stack, nIndex, out decValA, out decValB);
                    decValC = (long)decValA | (long)decValB;
                    Store2Result(stack, nIndex, decValC);
                    break;
                }
            case "(":
                {
                    ProcessLeftZavorka(stack, nIndex);
                    break;
                }
            case ")":
                {
                    // A ')' is removed only together with its '(' in ProcessLeftZavorka.
                    // Processing it on its own is a syntax error.
                    throw new ExceptionSyntaxError();
                }
            default:
                // Reached by operators that the priority table accepts but this switch lacks, such
                // as "," or "^".
                throw new Exception("Neimplementovaný operátor: " + Oper);
        }
    }

    /// <summary>
    /// Accepts only the exact pattern '(' value ')' starting at nIndex. Anything else, including an
    /// empty "()", throws.
    /// </summary>
    private void ProcessLeftZavorka (Stack stack, int nIndex)
    {
        TokenOperator top = stack[nIndex] as TokenOperator;
        if (top == null || top.Operator != "(")
            throw new ExceptionSyntaxError();
        if (!(nIndex + 2 < stack.Count))
            throw new ExceptionSyntaxError();

        Token tokenCenter = stack[nIndex + 1];
        // An operator between the parentheses means the inside has not been reduced to one value
        // yet.
        if (tokenCenter.IsOperator)
            throw new ExceptionSyntaxError();

        top = stack[nIndex + 2] as TokenOperator;
        if (top == null || top.Operator != ")")
            throw new ExceptionSyntaxError();

        // Remove both zavorky
        stack.RemoveAt(nIndex);
        // After the first removal, the ')' has shifted from nIndex+2 to nIndex+1. So [(, 7, )] at
        // index 0 becomes [7].
        stack.RemoveAt(nIndex + 1);
    }

    /// <summary>
    /// Replaces operand, operator and operand with one value. For [2, +, 3] with nIndex 1,
    /// positions 0–2 are removed and 5 is inserted at 0.
    /// </summary>
    private void Store2Result (Stack stack, int nIndex, decimal decValue)
    {
        TokenDecimal tokenDec = new(decValue);
        stack.RemoveRange(nIndex - 1, 3);
        stack.Insert(nIndex - 1, tokenDec);
    }

    private void Get2ValuesAround (Stack stack, int nIndex, out decimal decValA, out decimal decValB)
    {
        // An operand is needed on both sides. An operator at the first or last position throws.
        if (nIndex < 1 || !(nIndex + 1 < stack.Count))
            throw new ExceptionSyntaxError();
        // If a neighbour is an operator, its Value getter throws ExceptionSyntaxError before any
        // conversion.
        decValA = Calculator.GetDecimal(stack[nIndex - 1].Value);
        decValB = Calculator.GetDecimal(stack[nIndex + 1].Value);
    }

    /// <summary>
    /// Fixed ranks from 1 for ',' up to 16 for '(' and '['. Parse adds 20 per nesting level on top
    /// of this rank.
    /// </summary>
    private int GetRelativePriority (string strOper)
    {
        switch (strOper)
        {
            case ",": return 1;

            case "=": case "+=": case "-=": case "*=": case "/=":
            case "%=": case "<<=": case ">>=": case "&=": case "^=":
            case "|=": return 2;

            case "?:": return 3;
            case "||": return 4;
            case "&&": return 5;
            case "|": return 6;
            case "^": return 7;
            case "&": return 8;
            case "==": case "!=": return 9;
            case "<": case "<=": case ">": case ">=": return 10;
            case "<<": case ">>": return 11;
            case "+": case "-": return 12;

            case "*": case "/": case "%": return 13;

            case "!": case "~": case "U+": case "U-":
            case "++P": case "--P": return 14;

            case "]": case ")": case "S++": case "S--":
            return 15;

            case "[": case "(": return 16;

            default:
                // An unknown operator throws a general Exception, not ExceptionSyntaxError.
                throw new Exception("Neznámý operátor");
        }
    }
}
