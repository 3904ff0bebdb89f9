/*
 * Keeps the token sequence in input order, with index 0 as the first token. Parse appends tokens
 * here. TokenOperator.Process then rewrites the sequence in place by removing and inserting tokens
 * around an operator's index.
 */
namespace ME.Calc;

public class Stack
{
    private System.Collections.ArrayList ArrTokens { get; } = new System.Collections.ArrayList();

    /// <summary>
    /// An out-of-range index throws from the ArrayList. Only tokens are ever added through Push or
    /// Insert.
    /// </summary>
    public Token this[int nIndex] => ArrTokens[nIndex] as Token;

    public Token Top
    {
        get
        {
            // Returns null instead of throwing when the sequence is empty.
            if (ArrTokens.Count > 0)
                return ArrTokens[ArrTokens.Count - 1] as Token;
            return null;
        }
    }

    public void Push (Token token)
    {
        ArrTokens.Add(token);
    }

    public int Count => ArrTokens.Count;

    public void RemoveAt (int nIndex)
    {
        ArrTokens.RemoveAt(nIndex);
    }

    public void RemoveRange (int nIndex, int nCount)
    {
        ArrTokens.RemoveRange(nIndex, nCount);
    }

    public void Insert (int nIndex, Token token)
    {
        ArrTokens.Insert(nIndex, token);
    }
}
