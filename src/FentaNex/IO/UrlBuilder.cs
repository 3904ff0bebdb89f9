using FentaNex.Collections.Generic;

namespace FentaNex.IO
{
    /// <summary>
    /// Builds an address from a base and query parameters. Parameters already in the base are
    /// kept; setting a name again replaces its value. Values are URL-encoded on output, names are
    /// written as they are (Path.MergePathAndParams).
    /// </summary>
    public class UrlBuilder
    {
        private readonly string strBase;
        private readonly SafeDictionary<string, string> arrParams;

        public UrlBuilder(string strURL)
        {
            this.strBase = Path.GetURLWithoutParams(strURL);
            this.arrParams = Path.GetURLParams(strURL);
        }

        public string this[string strName] { set { this.arrParams[strName] = value; } }

        public void AddParam(string strName, string strValue)
        {
            this.arrParams[strName] = strValue;
        }

        public void AddParams(SafeDictionary<string, string> arrList)
        {
            foreach (var pair in arrList)
                this.arrParams[pair.Key] = pair.Value;
        }

        public string URL { get { return Path.MergePathAndParams(this.strBase, this.arrParams); } }

        /// <summary>
        /// The query part alone, without the '?'.
        /// </summary>
        public string URLParams { get { return Path.MergePathAndParams("", this.arrParams).TrimStart('?'); } }

        public override string ToString()
        {
            return this.URL;
        }
    }
}
