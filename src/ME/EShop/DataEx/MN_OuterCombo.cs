/*
 * Wraps one join record (Vazba) together with a combo built from that join's target (OuterCombo),
 * so a list can treat the pair as a single slave. The constructor checks that the join has a
 * target and that its master matches the given master by ID. It then builds OuterCombo through the
 * factory. UpdateSmart saves the combo, points the join at it and then saves the join. DeleteSmart
 * removes the join before the combo.
 */
using System;

using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Tato trida je v navaznosti na ComboList_MN_OuterCombo
	/// </summary>
	/// <typeparam name="MASTER_COMBO">skladem (PartSupplier) (2 - SupplierArea)</typeparam>
	/// <typeparam name="JOIN">skladem (Ean) (2 - SupplierTreePriceList)</typeparam>
	/// <typeparam name="OUTER">skladem (ItemRecord) (3 - SupplierTree)</typeparam>
	public class MN_OuterCombo<MASTER_COMBO, JOIN, OUTER, OUTER_COMBO> :
		IHasClone<MN_OuterCombo<MASTER_COMBO, JOIN, OUTER, OUTER_COMBO>>,
		IComboSlave<MASTER_COMBO, JOIN>,
		IHasID,
		IHasDeleteSmart,
		IHasJoinedMaster<MASTER_COMBO>,
		IHasClone<JOIN>,
		IHasUpdateSmart
		where MASTER_COMBO : class, IHasID
		where JOIN : class, IHasID, IHasUpdateSmart, IHasDeleteSmart, IHasJoinedMaster<MASTER_COMBO>, IHasJoinedTarget<OUTER>
		where OUTER_COMBO : class, IHasUpdateSmart, IHasDeleteSmart, OUTER, IHasID
	{
		public JOIN Vazba;
		public OUTER_COMBO OuterCombo;

		public OUTER_COMBO JoinedTarget { get => OuterCombo; set => OuterCombo = value; }
		/// <summary>
		/// The wrapper has no ID of its own. ID and JoinedMaster read and write the values on
		/// Vazba.
		/// </summary>
		public int ID { get => Vazba.ID; set => Vazba.ID = value; }
		public MASTER_COMBO JoinedMaster { get => Vazba.JoinedMaster; set => Vazba.JoinedMaster = value; }

		private Func<OUTER, OUTER_COMBO> FunCreateCombo { get; }
		private UpdateDeleteRecursionProtection UD_Any { get; } = new UpdateDeleteRecursionProtection(true, true);
		public MN_OuterCombo(MASTER_COMBO master, JOIN slave, Func<OUTER, OUTER_COMBO> funCreateCombo)
		{
			if (slave.JoinedTarget == null)
				throw new ArgumentNullException();
			if (!master.EqualsID(slave.JoinedMaster))
				throw new ArgumentOutOfRangeException();

			this.FunCreateCombo = funCreateCombo;
			this.Vazba = slave; // toto budou jen instance teto vazby
			this.OuterCombo = funCreateCombo.Invoke(slave.JoinedTarget); // jejich outer co by mohl by nenacteny
		}

		#region Clone()

		/// <summary>
		/// The clone wraps the same Vazba instance and rebuilds OuterCombo through the factory from
		/// Vazba.JoinedTarget. Changes made only to the current OuterCombo are therefore not
		/// carried over.
		/// </summary>
		public MN_OuterCombo<MASTER_COMBO, JOIN, OUTER, OUTER_COMBO> Clone() => new MN_OuterCombo<MASTER_COMBO, JOIN, OUTER, OUTER_COMBO>(JoinedMaster, Vazba, FunCreateCombo);

		/// <summary>
		/// Cloning through the JOIN interface always throws.
		/// </summary>
		JOIN IHasClone<JOIN>.Clone() => throw new NotSupportedException();
		#endregion

		#region UpdateSmart + DeleteSmart

		public void UpdateSmart()
		{
			UD_Any.UpdateAnyhow(OuterCombo);
			// This runs after the combo is saved, so the join is stored pointing at the combo
			// instance instead of the target it was loaded with.
			this.Vazba.JoinedTarget = OuterCombo;
			UD_Any.UpdateAnyhow(Vazba);
		}

		public void DeleteSmart()
		{
			// The join is deleted first, then the outer combo it points to.
			UD_Any.DeleteAnyhow(Vazba);
			UD_Any.DeleteAnyhow(OuterCombo);
		}
		#endregion
	}
}
