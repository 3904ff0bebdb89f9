/*
 * Has a single settable reference property, which can therefore also be set to null.
 */
namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

public interface I_Module_UniversalForms_Data
{
    I_UniversalForms_Data UniversalForms { get; set; }
}
