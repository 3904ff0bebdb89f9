/*
 * Base for the items of an expression sequence, which are values or operators.
 */
namespace ME.Calc;

public abstract class Token
{
    protected Token()
    {
    }

    public abstract object Value { get; }

    /// <summary>
    /// TokenOperator overrides this to true. Value tokens keep false.
    /// </summary>
    public virtual bool IsOperator => false;
}
