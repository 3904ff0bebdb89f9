// Stands in for ADODB's interop (Microsoft ActiveX Data Objects: Fields, Field), as CDO's configuration
// uses it, which can't be had here: a named collection of values; a changed value counts once Update()
// has been called, as in CDO.
using System;
using System.Collections.Generic;

namespace ADODB
{
    public class Field
    {
        public object Value { get; set; }
    }

    public class Fields
    {
        private readonly Dictionary<string, Field> arrFields = new Dictionary<string, Field>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> arrUpdated = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        // Field names are URIs (http://schemas.microsoft.com/cdo/configuration/...), compared without case.
        public Field this[string strName]
        {
            get
            {
                if (!arrFields.TryGetValue(strName, out Field field))
                    arrFields[strName] = field = new Field();
                return field;
            }
        }

        public void Update()
        {
            foreach (KeyValuePair<string, Field> kvp in arrFields)
                arrUpdated[kvp.Key] = kvp.Value.Value;
        }

        // The value as of the last Update(), or null.
        internal object GetUpdated(string strName)
        {
            return arrUpdated.TryGetValue(strName, out object value) ? value : null;
        }
    }
}
