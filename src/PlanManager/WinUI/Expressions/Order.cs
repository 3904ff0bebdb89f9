/*
 * Sort term for an expression: Build adds " Desc" to the field name when descending, so new
 * Order("Price", false).Build() gives "Price Desc".
 */
namespace PlanManager.WinUI.Expressions
{
    public class Order
    {
        private string FieldName { get; }

        private bool Ascending { get;}

        public Order(string fieldName, bool ascending)
        {
            FieldName = fieldName;
            Ascending = ascending;
        }

        internal string Build()
        {
            return $"{FieldName}{GetDesc()}";
        }

        public string GetDesc()
        {
            return Ascending ? string.Empty : " Desc";
        }
    }
}
