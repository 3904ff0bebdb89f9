/*
 * Pairs a combo master with one referenced object. The constructor keeps a clone of the given
 * reference and a callback that writes that reference into a master. UpdateSmart first saves the
 * referenced object and then runs the callback on ComboMaster, so the master receives the
 * reference only after it has been saved.
 */
using FentaNex.Sys;
using System;
using System.Diagnostics;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Pro objekty vyuzitelne na formulari, protoze ten, se odvolava na onErrorEdit
	/// </summary>
	/// <typeparam name="COMBO_MASTER">SklademDoPoptavky (PartSuppliersItem), KatalogIndexPerItem (Index).Pozor! nelze vzdy jednoznacne rozpoznat tracability</typeparam>
	/// <typeparam name="REFERENCE">SklademDoPoptavky (SupplierAsItem), KatalogIndexPerItem (Item - children vetev indexu podle index).</typeparam>
	public abstract class ComboReference<COMBO_MASTER, REFERENCE> : ComboReference<COMBO_MASTER>
		where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>, IHasCopyTo<COMBO_MASTER>,
			IHasDuplicatingCleanup<COMBO_MASTER>, IHasUpdate, IHasInsert, IHasChanged
		where REFERENCE : class, IComboReferenced, IHasClone<REFERENCE>
	{
		public REFERENCE ReferencedObject;
		public readonly Action<COMBO_MASTER, REFERENCE> ActionSetReferenceIDToMaster;

		public override IComboReferenced IReferencedObject => ReferencedObject;
		private UpdateDeleteRecursionProtection UD_Any { get; } = new UpdateDeleteRecursionProtection(true, true);

		public ComboReference(COMBO_MASTER ComboMaster, REFERENCE ReferencedObjectSrc, Action<COMBO_MASTER, REFERENCE> ActionSetReferenceToMasterID)
			: base(ComboMaster)
		{
			// Keeps a clone instead of the caller's instance. A null source leaves
			// ReferencedObject null; this is only written to debug output and is not rejected.
			ReferencedObject = ReferencedObjectSrc?.Clone();
			if(ReferencedObject == null)
			{
				Debug.WriteLine("Problem: ComboReference()");
			}
			this.ActionSetReferenceIDToMaster = ActionSetReferenceToMasterID;
		}

		public override void SetReferenceToMaster(COMBO_MASTER master) => ActionSetReferenceIDToMaster(master, ReferencedObject);

		#region UpdateSmart

		public virtual void UpdateSmart()
		{
			// When the reference is null, the save is skipped but the callback on the next line
			// still runs and receives null.
			if (IReferencedObject != null && CanUpdateReferenced)
				UD_Any.UpdateAnyhow(IReferencedObject);
			SetReferenceToMaster(ComboMaster);
		}
		#endregion
	}
}
