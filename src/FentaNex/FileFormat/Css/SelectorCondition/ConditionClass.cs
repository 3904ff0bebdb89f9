/*
 * A class with no members beyond a parameterless constructor.
 */
namespace FentaNex.FileFormat.Css.SelectorCondition
{
    public class ConditionClass
    {
        public ConditionClass()
        {
        }
    }
}
