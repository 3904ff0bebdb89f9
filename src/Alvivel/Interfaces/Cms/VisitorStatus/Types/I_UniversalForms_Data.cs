namespace Alvivel.Interfaces.Cms.VisitorStatus.Types;

/// <summary>
/// Data of the universal forms module, kept in the visitor's state as a whole.
/// </summary>
public interface I_UniversalForms_Data
{
}
