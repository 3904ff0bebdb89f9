namespace ME
{
    /// <summary>
    /// A form that closes itself and then asks the form that opened it to close as well.
    /// </summary>
    public interface IMultiClosingForm
    {
        void CloseMulti();
    }
}
