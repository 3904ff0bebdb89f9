/*
 * Turns an expression string into a flat sequence of tokens pushed onto a Stack, left to right.
 * Numbers become TokenDecimal values. Identifiers are resolved at once through the supplied
 * delegate and also become TokenDecimal. Operators become TokenOperator with a priority. Each open
 * parenthesis adds 20 to a running base priority for everything up to its matching close, so
 * operators nested deeper get higher priorities. Unbalanced parentheses, unknown characters and a
 * lone '&' or '|' at the very end throw ExceptionSyntaxError.
 */
using System;

namespace ME.Calc;

public class Parser
{
    /// <summary>
    /// Maps an identifier to its value. Parse calls it once for each identifier occurrence, at
    /// parse time.
    /// </summary>
    private Func<string, decimal> GetDecimalValue { get; }

    public Parser (Func<string, decimal> getDecimalValue)
    {
        GetDecimalValue = getDecimalValue;
    }

    /// <summary>
    /// Appends tokens to the given stack without clearing it. Only the balance of parentheses is
    /// checked here, not whether operands and operators alternate. Example "2*(3+4)": '*' gets
    /// 0+13=13, '(' gets 0+16=16, '+' gets 20+12=32, ')' gets 0+15=15.
    /// </summary>
    public void Parse (string strText, Stack stack)
    {
        int nPos = 0;
        int nLength = strText.Length;
        // Current parenthesis depth times 20, so a depth of 2 adds 40 to every operator inside.
        int nPriority = 0;
        while (nPos < nLength)
        {
            // Whitespace only separates tokens, so "1 + 2" and "1+2" give the same tokens.
            while (nPos < nLength && char.IsWhiteSpace(strText[nPos]))
                nPos++;
            // Trailing whitespace can use up the rest of the text, so the loop has to stop here
            // before indexing.
            if (!(nPos < nLength))
            {
                break;
            }

            char chThis = strText[nPos];
            Token token = null;
            switch (chThis)
            {
                case '(':
                    {
                        // The '(' token takes the outer base priority. Only the tokens after it
                        // get the raised base.
                        token = new TokenOperator("(", nPriority);
                        nPriority += 20;
                        nPos++;
                        break;
                    }
                case ')':
                    {
                        // A ')' with no open '(' would take the base below zero, so it is rejected
                        // here.
                        if (nPriority < 20)
                            ThrowSyntax();
                        // The base is lowered before the token is built, so ')' gets the same base
                        // as its matching '('.
                        nPriority -= 20;
                        token = new TokenOperator(")", nPriority);
                        nPos++;
                        break;
                    }
                case '+':
                    {
                        token = new TokenOperator("+", nPriority);
                        nPos++;
                        break;
                    }
                case '-':
                    {
                        token = new TokenOperator("-", nPriority);
                        nPos++;
                        break;
                    }
                case '*':
                    {
                        token = new TokenOperator("*", nPriority);
                        nPos++;
                        break;
                    }
                case '/':
                    {
                        token = new TokenOperator("/", nPriority);
                        nPos++;
                        break;
                    }
                case '<':
                    {
                        // The bounds check lets a '<' at the very end of the text become a plain
                        // "<" token.
                        if (nPos + 1 < nLength && strText[nPos + 1] == '=')
                        {
                            token = new TokenOperator("<=", nPriority);
                            nPos += 2;
                        }
                        else
                        {
                            token = new TokenOperator("<", nPriority);
                            nPos++;
                        }

                        break;
                    }
                case '>':
                    {
                        if (nPos + 1 < nLength && strText[nPos + 1] == '=')
                        {
                            token = new TokenOperator(">=", nPriority);
                            nPos += 2;
                        }
                        else
                        {
                            token = new TokenOperator(">", nPriority);
                            nPos++;
                        }

                        break;
                    }
                case '%':
                    {
                        token = new TokenOperator("%", nPriority);
                        nPos++;
                        break;
                    }
                case '&':
                    {
                        // Unlike '<' and '>', a '&' as the last character is a syntax error rather
                        // than a single-character operator.
                        if (!(nPos + 1 < nLength))
                            ThrowSyntax();
                        if (strText[nPos + 1] == '&')
                        {
                            token = new TokenOperator("&&", nPriority);
                            nPos += 2;
                        }
                        else
                        {
                            token = new TokenOperator("&", nPriority);
                            nPos++;
                        }

                        break;
                    }
                case '|':
                    {
                        if (!(nPos + 1 < nLength))
                            ThrowSyntax();

                        if (strText[nPos + 1] == '|')
                        {
                            token = new TokenOperator("||", nPriority);
                            nPos += 2;
                        }
                        else
                        {
                            token = new TokenOperator("|", nPriority);
                            nPos++;
                        }
                        break;
                    }
                default:
                    {
                        // Characters not matched above, such as '=' or '!', end here. They are
                        // neither digits nor letters, so they throw.
                        if (char.IsDigit(chThis))
                            token = ReadNumberToken(strText, ref nPos);
                        else if (char.IsLetter(chThis))
                            token = ReadVariableToken(strText, ref nPos, GetDecimalValue);
                        else
                            ThrowSyntax();
                        break;
                    }
            }

            // Every path that reaches this point without a token has already thrown through
            // ThrowSyntax. This check is a second guard for the same case.
            if (token == null)
                throw new ExceptionSyntaxError();
            stack.Push(token);
        }

        // A nonzero base at the end means some '(' was never closed. For example, "(1+2" leaves
        // 20.
        if (nPriority != 0)
            throw new ExceptionSyntaxError();
    }

    private TokenDecimal ReadNumberToken (string strText, ref int nPos)
    {
        // Called only when the current character is a digit, so the number is never empty.
        System.Diagnostics.Debug.Assert(char.IsDigit(strText, nPos));

        int nLength = strText.Length;
        int nStart = nPos;

        // Digits and dots are taken greedily, so "3.5" becomes one token. Nothing here limits the
        // number of dots; the whole run goes to GetDecimal.
        while (nPos < nLength && (char.IsDigit(strText[nPos]) || strText[nPos] == '.'))
            nPos++;
        string strNo = strText.Substring(nStart, nPos - nStart);
        decimal decNo = ME.Ut.Obj.GetDecimal(strNo);
        return new TokenDecimal(decNo);
    }

    private TokenDecimal ReadVariableToken (string strText, ref int nPos, Func<string, decimal> funGetDecimalValue)
    {
        int nLength = strText.Length;
        int nStart = nPos;
        // Letters and dots continue the name, but digits stop it. So "x1" gives the variable "x"
        // followed by a separate number token 1.
        while (nPos < nLength && (char.IsLetter(strText[nPos]) || strText[nPos] == '.'))
            nPos++;
        string strIdent = strText.Substring(nStart, nPos - nStart);
        // The value is read at parse time, and the resulting token keeps only the number, not the
        // name.
        decimal decNo = funGetDecimalValue(strIdent);
        return new TokenDecimal(decNo);
    }

    /// <summary>
    /// Never returns normally. The switch above uses it as a shared syntax-error exit.
    /// </summary>
    private void ThrowSyntax ()
    {
        throw new ExceptionSyntaxError();
    }
}
