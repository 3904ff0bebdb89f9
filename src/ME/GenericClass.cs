namespace ME
{
    /// <summary>
    /// Two values kept together (Editor/Dialog/Table: a cell and how much its span drops).
    /// </summary>
    public class GenericClass<T1, T2>
    {
        public T1 Value1 { get; set; }
        public T2 Value2 { get; set; }

        public GenericClass(T1 value1, T2 value2)
        {
            Value1 = value1;
            Value2 = value2;
        }
    }
}
