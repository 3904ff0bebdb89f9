/*
 * Common contract that lets BootstrapSELECT render options and option groups from one list.
 */
using FentaNex.FileFormat.Html.CodeGen;


namespace FentaNex.FileFormat.Html.Bootstrap
{
    public interface IBootstrapOptionBase
    {
        ElemBaseForBody CreateElement();
    }
}
