/*
 * Extends the M:N join list with a fixed list of every possible outer object, each paired with a
 * checked flag that says whether a join to it exists. GetCheckedOnOff builds that list for a UI,
 * and SetCheckedOnOff applies one entry by adding or removing the join object.
 */
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ME.EShop.DataEx
{
    public class ComboList_MN_CheckedByNazev<COMBO_MASTER, JOIN, OUTER> : ComboList_MN<COMBO_MASTER, JOIN, OUTER>
          where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>
          where JOIN : class, IHasJoinedTarget<OUTER>, IComboSlave<COMBO_MASTER, JOIN>
          where OUTER : class, IHasID, IHasNazev
    {
        private readonly OUTER[] AllOuters;

        public ComboList_MN_CheckedByNazev(COMBO_MASTER Master, IEnumerable<JOIN> OriginalSlaveObjects, Func<COMBO_MASTER, OUTER, JOIN> FunCreateJoinObject, IEnumerable<OUTER> AllOuters, bool SortOutersByNazev) : base(Master, OriginalSlaveObjects, FunCreateJoinObject)
        {
            // The outers are copied once into an array, so objects added to the source later never
            // appear in the list.
            var arrOuters = AllOuters.ToArray();
            if (SortOutersByNazev)
                arrOuters = arrOuters.OrderBy(a => a.Nazev).ToArray();

            this.AllOuters = arrOuters;
        }



        public IEnumerable<ObjectNazevChecked<OUTER>> GetCheckedOnOff()
        {
            // Builds a set of the IDs of outers already joined. For example, with outers A(1),
            // B(2) and C(3) and a single join to ID 2, the results are A off, B on and C off.
            var mnozUsedTargetIDs = this.SlaveObjects.Select(a => a.JoinedTarget.ID).ToMnozina();

            // Results follow the order of AllOuters. A joined outer missing from AllOuters is not
            // reported.
            foreach (var outer in AllOuters)
            {
                var bSelected = mnozUsedTargetIDs.Contains(outer.ID);
                yield return new ObjectNazevChecked<OUTER>(outer, bSelected);
            }
        }

        public void SetCheckedOnOff(ObjectNazevChecked<OUTER> objectNazevChecked)
        {
            var outerObject = objectNazevChecked.Objekt;
            var join = FindJoin(outerObject);
            // Checking an outer that is already joined does nothing, and so does unchecking one
            // that is not joined. Applying the same entry twice therefore gives the same result.
            if (objectNazevChecked.Checked)
            {
                if (join == null)
                    AddOuterSmart(outerObject);
            }
            else
            {
                if (join != null) RemoveSlave(join);
            }

        }
    }
}
