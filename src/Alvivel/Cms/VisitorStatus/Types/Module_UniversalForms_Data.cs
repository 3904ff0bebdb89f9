/*
 * Holds the universal-forms data for its module, with no logic.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.Types;

namespace Alvivel.Cms.VisitorStatus.Types
{
    internal class Module_UniversalForms_Data : Alvivel.Interfaces.Cms.VisitorStatus.Types.I_Module_UniversalForms_Data 
    {
        public I_UniversalForms_Data UniversalForms { get; set; }
    }
}
