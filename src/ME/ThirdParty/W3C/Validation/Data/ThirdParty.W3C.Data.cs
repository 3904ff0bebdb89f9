/*
 * Holds header fields parsed from the W3C validator result page; the internal setters let only
 * code in the same assembly fill them.
 */
namespace ME.ThirdParty.W3C.Validation.Data
{
    public class HtmlValidationResult
    {
        public string Result { get; internal set; }
        public string Encoding { get; internal set; }
        public string Doctype { get; internal set; }
        public string RootElement { get; internal set; }
        public string RootNamespace { get; internal set; }
        public int PocetChyb { get; internal set; }
        public string W3CValidatorURL { get; internal set; }
    }
}
