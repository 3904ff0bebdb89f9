/*
 * Data objects that can be identified, inserted, updated and deleted, cloned and shown by name in
 * a combo box. The tree variant adds an editable name and its child objects.
 */
using FentaNex.Sys;

namespace ME.WinForm
{
    public interface IDataObjectBase : IHasID, IHasInsert, IHasUpdate, IHasDelete
    {
        IDataObjectBase CloneX ();
        string NazevDoComba { get; }
    }

    public interface IDataObjectTreeBase : IDataObjectBase, IHasID, IHasInsert, IHasUpdate, IHasDelete
    {
        string Nazev { get; set; }
        object[] KidsObjArray { get; }
    }
}
