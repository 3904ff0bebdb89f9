namespace FentaNex.FileFormat.JavaScript
{
    /// <summary>
    /// Objekt, který se umí uložit do <see cref="JSDict"/> a načíst z něj.
    /// </summary>
    public interface ISerializeJSDict
    {
        JSDict SerializeToJSDict();
        void DeserializeFromJSDict(JSDict dict);
    }
}
