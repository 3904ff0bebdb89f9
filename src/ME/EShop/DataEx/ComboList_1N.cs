using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Holds the current child records of one master next to a cloned snapshot of what was loaded,
	/// so UpdateSmart can save only the differences.
	/// </summary>
	public class ComboList_1N<COMBO_MASTER, SLAVE> : ComboList_1N<COMBO_MASTER>
		where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>
		where SLAVE : class, IHasClone<SLAVE>, IHasID, IHasDeleteSmart, IHasJoinedMaster<COMBO_MASTER>
	{
		private readonly List<SLAVE> ListSlaveObjects;
		// prvky vazeb budou stejne nastaveni jako u Master Join Slaves, 
		protected SLAVE[] OriginalSlaveObjects;
		/// <summary>
		/// Shared by every save and delete this list triggers, so a record reached twice through
		/// back references is processed only once.
		/// </summary>
		private UpdateDeleteRecursionProtection UD_RecursionProtection { get; } = new UpdateDeleteRecursionProtection(true, true);
		/// <summary>
		/// doporuceno pro debugovani, tato property vrazi pole do listu
		/// </summary>
		public SLAVE[] SlaveObjects => ListSlaveObjects.ToArray();

		/// <summary>
		/// The source is enumerated once and cloned twice, so the snapshot and the editable list
		/// never share instances and edits cannot leak into the original state.
		/// </summary>
		public ComboList_1N(COMBO_MASTER master, IEnumerable<SLAVE> originalVazbaObjects) : base(master)
		{
			// vytvoreni imutable kopii
			var arrSlaveOrig = originalVazbaObjects.ToArray();
			OriginalSlaveObjects = arrSlaveOrig.Select(a => a.Clone()).ToArray();
			ListSlaveObjects = new List<SLAVE>();
			ListSlaveObjects.AddRange(arrSlaveOrig.Select(a => a.Clone()).ToList());
		}

		#region Equals+Add+Remove

		/// <summary>
		/// Compares the child lists item by item in order, so the same records in a different order
		/// are not equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is ComboList_1N<COMBO_MASTER, SLAVE> other)
			{
				if (ListSlaveObjects.Count != other.ListSlaveObjects.Count) return false;
				for (int i = 0; i < ListSlaveObjects.Count; i++)
				{
					var vazba1 = ListSlaveObjects[i];
					var vazba2 = other.ListSlaveObjects[i];

					if (!object.Equals(vazba1, vazba2))
						return false;
				}
				return true;
			}
			return false;
		}

		/// <summary> Vrati slave, pouze proto, ze se pak s nim da pracovat jako s BaseMaster </summary>
		public SLAVE AddSlave(SLAVE slave)
		{
			// Throws on a second record with the same nonzero ID; records with ID 0 are not yet
			// saved and may repeat.
			this.CheckCanAddSlave(slave);
			ListSlaveObjects.Add(slave);
			return slave;
		}

		public void ClearSlaves()
		{
			ListSlaveObjects.Clear();
		}

		private void CheckCanAddSlave(SLAVE slave)
		{
			// muze byt i 0 pokud lze mit tu stejnou vazbu opakovane, nebo pokud se jedna o hlavicku opat jednoho dokladu
			if (slave.ID != 0)
			{
				int id = slave.ID;
				var duplicit = ListSlaveObjects.FirstOrDefault(a => a.ID == id);
				if (duplicit != null)
					throw new Exception("Pokus o přidání duplicitního objektu do listu. ID = " + id + "; Type = " + typeof(SLAVE));
			}
		}

		public void AddSlaveRange(IEnumerable<SLAVE> arrSlave)
		{
			foreach (var VazbaObj in arrSlave)
				this.AddSlave(VazbaObj);
		}

		/// <summary>
		/// Removes by the record's own Equals, so the passed instance must match one held in the
		/// list; null is ignored.
		/// </summary>
		public void RemoveSlave(SLAVE vazbaObj)
		{
			if (vazbaObj != null)
				this.ListSlaveObjects.Remove(vazbaObj);
		}

		/// <summary>
		/// Swaps in place to keep the position; throws when no current item matches the old one.
		/// </summary>
		public void ReplaceSlave(SLAVE slaveObjOld, SLAVE slaveObjNew)
		{
			if (slaveObjOld == null)
				throw new ArgumentNullException(nameof(slaveObjOld));
			if (slaveObjNew == null)
				throw new ArgumentNullException(nameof(slaveObjNew));

			for (int i = 0; i < this.ListSlaveObjects.Count; i++)
			{
				var current = this.ListSlaveObjects[i];
				// Matching goes by ID, then by sequence number when both have one, otherwise by
				// reference. Two records with ID 0 and the same sequence number count as the same.
				if (EqualsSmart(current, slaveObjOld))
				{
					this.ListSlaveObjects[i] = slaveObjNew;
					return;
				}
			}
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Pozor, samo tohle neresi prohozeni, ale jen Kontrolu ID nebo Reference
		/// Ale prohozeni resi UDPPohyby při ukládání s detekcí změny parent element key id.
		/// </summary>
		private bool EqualsSmart(SLAVE a, SLAVE b)
		{
			// Toto neni dobry, protoze nepocita s prohozenim
			if (a is IHasID aa && b is IHasID bb)
			{
				if (aa.ID != bb.ID)
					return false;
			}
			if (a is IHasSequenceNo sna && b is IHasSequenceNo snb)
			{
				if (sna.SequenceNo == snb.SequenceNo)
					return true;
				else
					return false;
			}
			else
			{
				if (!ReferenceEquals(a, b))
					return false;
				else
					return true;
			}
		}



		#endregion

		/// <summary>
		/// Saves the difference against the snapshot: removed records are deleted first, then new
		/// and changed ones are saved with the master attached.
		/// </summary>
		public override void UpdateSmart()
		{
			string masterTypeName = typeof(COMBO_MASTER).Name;
			string slaveTypeName = typeof(SLAVE).Name;

			DifferenceResultsIHasID<SLAVE> res = ListSlaveObjects.AnalyzeDifferences(OriginalSlaveObjects);

			int currentCount = ListSlaveObjects.Count;
			int originalCount = OriginalSlaveObjects.Length;

			var onlyNew = res.InAOnly.ToArray();
			var changed = res.InAChanged.ToArray();
			var onlyRemoved = res.InBOnly.ToArray();

			// Each current item must fall into exactly one bucket, for example 5 current items = 1
			// new + 2 changed + 2 unchanged; any other sum means the analysis lost or doubled an
			// item.
			int aUnchangedCount = res.InAChanged.Count + res.InAOnly.Count + res.InBothUnchanged.Count;
			int bUnchangedCount = res.InBChanged.Count + res.InBOnly.Count + res.InBothUnchanged.Count;

			if (currentCount != aUnchangedCount)
				throw new Exception();
			if (originalCount != bUnchangedCount)
				throw new Exception();

			// Removed records with ID 0 were never stored, so there is nothing to delete.
			foreach (var itemRemove in onlyRemoved.Where(a => a.ID != 0))
				this.UD_RecursionProtection.DeleteAnyhow(itemRemove);

			foreach (var itemNew in onlyNew)
			{
				// Attaching the master before saving lets a new record get the right parent key.
				itemNew.JoinedMaster = this.Master;
				this.UD_RecursionProtection.UpdateAnyhow(itemNew);
			}

			foreach (var itemChanged in changed)
			{
				itemChanged.JoinedMaster = this.Master;
				this.UD_RecursionProtection.UpdateAnyhow(itemChanged);
			}
		}

		/// <summary>
		/// Deletes only stored records from the current list; records already removed from the list
		/// but still in the snapshot are left alone.
		/// </summary>
		public override void DeleteSmart()
		{
			foreach (var obj in this.ListSlaveObjects.Where(a => a.ID != 0))
				obj.DeleteSmart();
		}

		#region auto - Equals + GetHashCode

		/// <summary>
		/// Mixes in the IDs of the current child records in order; Equals compares them too, and the
		/// records themselves hash by reference.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 2127866622;
			foreach (var slave in ListSlaveObjects)
				hashCode = hashCode * -1521134295 + slave.ID;
			return hashCode;
		}

		#endregion
	}
}
