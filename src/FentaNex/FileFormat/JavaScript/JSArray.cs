using System.Collections.Generic;
using Newtonsoft.Json;

namespace FentaNex.FileFormat.JavaScript
{
    /// <summary>
    /// JavaScript (JSON) pole. Prvky jsou stejných typů jako hodnoty v <see cref="JSDict"/>.
    /// </summary>
    public class JSArray : List<object>
    {
        public JSArray() { }

        public JSArray(IEnumerable<object> arrItems) : base(arrItems) { }

        public string JSON => JsonConvert.SerializeObject(this, Formatting.None);
    }
}
