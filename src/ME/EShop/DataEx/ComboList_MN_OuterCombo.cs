using System;
using System.Collections.Generic;
using System.Linq;

using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// <para>Typicky se pouziva pro slave (budoucnost - Vazba) objekty Ean2PriceRef</para>
	/// <see cref="ComboList_MN{COMBO_MASTER, JOIN, OUTER}"/>, <see cref="MN_OuterCombo{MASTER_COMBO, JOIN, OUTER, OUTER_COMBO}"/>
	/// </summary>
	/// <typeparam name="COMBO_MASTER">skladem 1 (bufttons) 2 (Part-Supplier)</typeparam>
	/// <typeparam name="JOIN">skladem (Ean2Price) (2 - SupplierItem2SupplierPricelistRef)</typeparam>
	/// <typeparam name="OUTER">skladem (Ean) (3 - ItemRecord)</typeparam>
	/// <typeparam name="OUTER_COMBO">WArehouseArticleData (2 - SupplierDeliveryItemCombo)</typeparam>
	public class ComboList_MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO> : ComboList_1N<COMBO_MASTER, MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO>>
		where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>
		where JOIN : class, IHasJoinedTarget<OUTER>, IHasUpdateSmart, IComboSlave<COMBO_MASTER, JOIN>
		where OUTER : class, IHasID
		where OUTER_COMBO : class, OUTER, IComboMaster<OUTER_COMBO>
	{
		private readonly Func<COMBO_MASTER, OUTER, JOIN> FunCreateVazba;
		private readonly Func<OUTER, OUTER_COMBO> FunCreateOuterCombo;

		/// <summary>
		/// Pro debugovani, takze se nemuseji listovat jen MN_OuterCombo
		/// </summary>
		public OUTER_COMBO[] OuterObjects
		{
			// Builds a new array on each call, like SlaveObjects.
			get => SlaveObjects.Select(a => a.JoinedTarget).ToArray();
		}
		/// <summary>
		/// Each loaded join record is wrapped with its outer combo before the base constructor
		/// clones and snapshots them.
		/// </summary>
		public ComboList_MN_OuterCombo(COMBO_MASTER master, IEnumerable<JOIN> originalVazbaObjects, Func<COMBO_MASTER, OUTER, JOIN> funCreateVazba, Func<OUTER, OUTER_COMBO> funCreateOuterCombo)
			: base(master, CreateVazbaAndOuterCombos_FromVazbaObjects(master, originalVazbaObjects, funCreateOuterCombo))
		{
			this.FunCreateOuterCombo = funCreateOuterCombo;
			this.FunCreateVazba = funCreateVazba;
		}
		private static IEnumerable<MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO>> CreateVazbaAndOuterCombos_FromVazbaObjects(
			COMBO_MASTER master, IEnumerable<JOIN> arrVazbaObjectSrc, Func<OUTER, OUTER_COMBO> funCreateOuterCombo)
		{
			foreach (var vazba in arrVazbaObjectSrc)
			{
				// Every loaded join needs both ends set and must belong to this master, or
				// construction fails right away.
				if (vazba.JoinedMaster == null)
					throw new NullReferenceException();
				if (vazba.JoinedTarget == null)
					throw new NullReferenceException();

				if (!master.EqualsID(vazba.JoinedMaster))
					throw new ArgumentOutOfRangeException();
				var vazbaAndOuterCombo = new MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO>(master, vazba, funCreateOuterCombo);
				if (vazbaAndOuterCombo.JoinedMaster == null)
					throw new NullReferenceException();
				if (vazbaAndOuterCombo.JoinedTarget == null)
					throw new NullReferenceException();
				if (!master.EqualsID(vazba.JoinedMaster))
					throw new ArgumentOutOfRangeException();
				// Lazy iterator; the checks run only when the base constructor enumerates it.
				yield return vazbaAndOuterCombo;
			}
		}

		/// <summary>
		/// Parameter outerObj je novy z cizach rukou , zda je v teto vazbe obsazen se zjistuje podle ID
		/// </summary>
		public void AddOuterSmart(OUTER_COMBO outerObj)
		{
			MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO> vazba = FindByIDFromCurrentObjects(outerObj);
			if (vazba == null)
			{
				// A link that was removed and added back reuses the original instance, so it ends
				// up unchanged and is not saved again as new.
				vazba = FindByIDFromOriginalObjects(outerObj);
				if (vazba == null)
				{
					// A fresh join is made only when neither list holds one, and it must come back
					// with both ends set.
					var vazbaObj = FunCreateVazba(Master, outerObj);
					if (vazbaObj.JoinedTarget == null)
						throw new NullReferenceException();
					if (vazbaObj.JoinedMaster == null)
						throw new NullReferenceException();
					vazba = new MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO>(Master, vazbaObj, FunCreateOuterCombo);
				}
				this.AddSlave(vazba);
			}
		}

		/// <summary>
		/// Toto je pro tu kombinaci, i kdyz vlastne musim mit tu instanci ktera je v  Slaves, aby se uchovalo i puvodni (original) pripadne inicializovane nastaveni
		/// </summary>
		public void RemoveOuterSmart(OUTER_COMBO outerObj)
		{
			MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO> vazba = FindByIDFromCurrentObjects(outerObj);
			if (vazba != null)
				this.RemoveSlave(vazba);
		}
		private MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO> FindByIDFromCurrentObjects(OUTER_COMBO outerObj)
		{
			// An outer with ID 0 is never matched in the current list, so every unsaved outer gets
			// its own link.
			if (outerObj.ID != 0)
				return SlaveObjects.FirstOrDefault(a => EqualByID(a, outerObj));
			return null;
		}
		/// <summary>
		/// Unlike the current lookup, this one also matches ID 0.
		/// </summary>
		private MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO> FindByIDFromOriginalObjects(OUTER_COMBO outerObj)
			=> OriginalSlaveObjects.FirstOrDefault(a => EqualByID(a, outerObj));

		private bool EqualByID(MN_OuterCombo<COMBO_MASTER, JOIN, OUTER, OUTER_COMBO> a, OUTER_COMBO b)
			=> a.JoinedTarget.ID == b.ID;
	}
}
