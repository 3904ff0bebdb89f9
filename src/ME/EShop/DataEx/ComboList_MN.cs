using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Tato trida obsahuje join list, ktery ma pokazde tentyz master a pokazde jiny outer.
	/// Sama se stara jen o pridavani smart, odstranovani smart a selectovani jako je slave nebo outer
	/// </summary>
	/// <typeparam name="COMBO_MASTER">skladem (part) (2 - SupplierDeliveryItemCombo)</typeparam>
	/// <typeparam name="JOIN">skladem (Part2CompanyRef) (2 - SupplierItem2SupplierPricelistRef)</typeparam>
	/// <typeparam name="OUTER">skladem (Company) (3 - ItemRecord)</typeparam>
	public class ComboList_MN<COMBO_MASTER, JOIN, OUTER> : ComboList_1N<COMBO_MASTER, JOIN>
		where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>
		where JOIN : class, IHasJoinedTarget<OUTER>, IComboSlave<COMBO_MASTER, JOIN>
		where OUTER : class, IHasID
	{
		/// <summary>
		/// doporuceno pro debugovani, tato property vrazi pole do listu
		/// </summary>
		public OUTER[] OuterObjects => SlaveObjects.Select(a => a.JoinedTarget).ToArray();

		/// <summary>
		/// Creates a new join record for this master and a given outer when no existing link is
		/// found.
		/// </summary>
		protected Func<COMBO_MASTER, OUTER, JOIN> FunCreateJoinMN { get; }

		public ComboList_MN(COMBO_MASTER master, IEnumerable<JOIN> originalSlaveObjects, Func<COMBO_MASTER, OUTER, JOIN> funCreateJoinObject)
			: base(master, originalSlaveObjects)
		{
			this.FunCreateJoinMN = funCreateJoinObject;
		}

		#region Add+Remove

		/// <summary>
		/// Removes every link, not the outer records; UpdateSmart then deletes the stored ones.
		/// </summary>
		public void ClearOuters()
		{
			this.ClearSlaves();
		}

		public void AddOuterSmartRange(IEnumerable<OUTER> arrOuterObj)
		{
			foreach (var obj in arrOuterObj)
				this.AddOuterSmart(obj);
		}

		/// <summary>
		/// Smart, pokud outerObj je v ComboListu jiz obsazen, tak se prida jen Vazba, jinak se prida OuterObj i vazba
		/// </summary>
		public void AddOuterSmart(OUTER outerObj)
		{
			// A match in the current list means the link already exists; a match in the snapshot
			// re-adds the original link, so it is not treated as new.
			if (outerObj == null)
				throw new ArgumentNullException(nameof(outerObj));
			var vazba = FindByIDFromCurrentObjects(outerObj);
			if (vazba == null)
			{
				vazba = FindByIDFromOriginalObjects(outerObj);
				if (vazba == null)
					vazba = FunCreateJoinMN(Master, outerObj);
				this.AddSlave(vazba);
			}
		}

		/// <summary>
		/// Toto je pro tu kombinaci, i kdyz vlastne musim mit tu instanci ktera je v  Slaves, aby se uchovalo i puvodni (original) pripadne inicializovane nastaveni
		/// </summary>
		public void RemoveOuterSmart(OUTER outerObj)
		{
			var vazbaObj = FindByIDFromCurrentObjects(outerObj);
			if (vazbaObj != null)
				this.RemoveSlave(vazbaObj);
		}

		#endregion

		#region FindJoin

		/// <summary>
		/// Returns null when the outer is not linked; the outer itself must not be null.
		/// </summary>
		public JOIN FindJoin(OUTER outer)
		{
			return SlaveObjects.FirstOrDefault(a => a.JoinedTarget.ID == outer.ID);
		}

		protected JOIN FindByIDFromCurrentObjects(OUTER outerObj)
			=> SlaveObjects.FirstOrDefault(a => EqualByID(a, outerObj));
		protected JOIN FindByIDFromOriginalObjects(OUTER outerObj)
			=> OriginalSlaveObjects.FirstOrDefault(a => EqualByID(a, outerObj));

		/// <summary>
		/// Matching goes by the outer's ID, so different instances of the same stored outer match.
		/// </summary>
		protected bool EqualByID(JOIN a, OUTER b)
		{
			if (a == null || b == null)
				return false;
			return a.JoinedTarget.ID == b.ID;
		}

		#endregion
	}
}
