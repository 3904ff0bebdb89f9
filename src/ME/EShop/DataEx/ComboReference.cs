/*
 * Defines two typed references from a combo master to a nested object. They differ only in
 * CanUpdateReferenced: the 1:1 kind allows updating the referenced object and the N:1 kind does
 * not. An abstract untyped base exposes the master, the referenced object as IComboReferenced and
 * a hook to write the reference into a master. Both constructors pass on a callback that copies
 * the referenced object's ID into the master.
 */
using FentaNex.Sys;
using System;

namespace ME.EShop.DataEx
{
    /// <summary> Combo objekt, který obsahuje referenci REFERENCED_OBJECT na vnořený objekt, zpravidla 1:1 nebo N:1 </summary>
    public class ComboReference_11<COMBO_MASTER, REFERENCE_11> : ComboReference<COMBO_MASTER, REFERENCE_11>
        where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>, IHasCopyTo<COMBO_MASTER>, IHasDuplicatingCleanup<COMBO_MASTER>, IHasUpdate, IHasInsert, IHasChanged
        where REFERENCE_11 : class, IComboReferenced, IHasClone<REFERENCE_11>
    {
        public ComboReference_11(COMBO_MASTER ComboMaster, REFERENCE_11 ReferencedObjectSrc, Action<COMBO_MASTER, REFERENCE_11> ActionSetReferenceToMasterID)
            : base(ComboMaster, ReferencedObjectSrc, ActionSetReferenceToMasterID)
        {
        }

        /// <summary>
        /// True, because a 1:1 referenced object belongs to this master alone and may be saved
        /// along with it.
        /// </summary>
        public override bool CanUpdateReferenced => true;
    }


    /// <summary> Combo objekt, který obsahuje referenci REFERENCED_OBJECT na vnořený objekt, zpravidla 1:1 nebo N:1 </summary>
    public class ComboReference_N1<COMBO_MASTER, REFERENCE_N1> : ComboReference<COMBO_MASTER, REFERENCE_N1>
        where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>, IHasCopyTo<COMBO_MASTER>, IHasDuplicatingCleanup<COMBO_MASTER>, IHasUpdate, IHasInsert, IHasChanged
        where REFERENCE_N1 : class, IComboReferenced, IHasClone<REFERENCE_N1>
    {
        public ComboReference_N1(COMBO_MASTER Master, REFERENCE_N1 ReferencedObjectSrc, Action<COMBO_MASTER, REFERENCE_N1> ActionSetReferenceToMasterID)
            : base(Master, ReferencedObjectSrc, ActionSetReferenceToMasterID)
        {
        }

        /// <summary>
        /// False, because an N:1 target may be shared by other masters and is only linked to, not
        /// updated.
        /// </summary>
        public override bool CanUpdateReferenced => false;
    }


    public abstract class ComboReference<COMBO_MASTER>
        where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>
    {
        /// <summary>
        /// The master that holds this reference.
        /// </summary>
        public readonly COMBO_MASTER ComboMaster;

        public ComboReference(COMBO_MASTER comboMaster)
        {
            ComboMaster = comboMaster;
        }


        public abstract bool CanUpdateReferenced { get; }
        /// <summary>
        /// Gives the referenced object as IComboReferenced, so code that does not know the
        /// referenced type can still handle it.
        /// </summary>
        public abstract IComboReferenced IReferencedObject { get; }

        /// <summary>
        /// Writes the link to the referenced object into the given master, for example setting its
        /// UrlID.
        /// </summary>
        public abstract void SetReferenceToMaster(COMBO_MASTER master);
    }
}
