/*
 * Loads, saves and deletes an object graph built around one master entity. The constructor copies
 * a source master into a target instance. The Add methods then register 1:1 and N:1 referenced
 * objects and 1:N or M:N slave lists, and each is duplicated when the graph is being copied.
 * References and lists are kept in two collections that UpdateSmart and DeleteSmart walk in a
 * fixed order, so every Add call must come before either method is used. Saving writes referenced
 * objects, then the master, then the slave lists, and deleting runs the other way round.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FentaNex.Sys;
using ME.EShop.Common;
using ME.EShop.DataEx;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Owns one master and everything registered against it. The Duplicating flag fixed at
    /// construction governs every slave copied through KeepOrDuplicateSlave, but the reference
    /// methods take their own flag from the caller.
    /// </summary>
    public class ComboManager<COMBO_MASTER>
                                               where COMBO_MASTER : class, IComboMaster<COMBO_MASTER>
    {
        #region Konstrukce
        /// <summary>
        /// CopyTo runs before DuplicatingCleanup, so the cleanup acts on the values just copied
        /// from objMasterSrc instead of being overwritten by them.
        /// </summary>
        public ComboManager(COMBO_MASTER objMasterThis, COMBO_MASTER objMasterSrc, bool bDuplicating)
        {
            this.Duplicating = bDuplicating;

            // kopie objMasterSrc do objMasterThis:
            objMasterSrc.CopyTo(objMasterThis);
            this.Master = objMasterThis;


            // Dava uplny smysl, Master uz dupovan je, 
            // ale s ohledem na GetLangSpecs(), tam delam IHasDuplicate_Extension.KeepOrDuplicate<TLangSpec>,
            // ktere budou mit pole prazdne...
            if (bDuplicating)
                this.Master.DuplicatingCleanup();
        }
        #endregion


        #region Referenced Objects
        /// <summary>
        /// Registers a 1:1 reference and returns it so the caller can keep a typed handle to the
        /// referenced object. The parameters Master and Duplicating shadow the manager's
        /// properties, so the caller's values are used here, not this.Master or this.Duplicating.
        /// </summary>
        public ComboReference_11<COMBO_MASTER, REFERENCED> AddReferencedObject_11<REFERENCED>(
            COMBO_MASTER Master,
            REFERENCED ReferencedObjSrc,
            Action<COMBO_MASTER, REFERENCED> ActionSetReferenceToMasterID,
            bool Duplicating)
            where REFERENCED : class,
                                IComboReferenced,
                                IHasClone<REFERENCED>,
                                IHasDuplicate<REFERENCED>
        {
            if (ActionSetReferenceToMasterID == null)
                throw new ArgumentNullException("ActionSetReferenceToMasterID");

            // A null source is only logged to the debug output, and execution continues with it
            // into KeepOrDuplicate.
            if (ReferencedObjSrc == null)
            {
                Debug.WriteLine("Problem: ComboReference_11<COMBO_MASTER, REFERENCED> AddReferencedObject_11<REFERENCED>");
            }

            // Depending on the Duplicating argument, the source is either kept as is or replaced
            // by its duplicate before it is wrapped.
            ReferencedObjSrc = ReferencedObjSrc.KeepOrDuplicate(Duplicating);

            ComboReference_11<COMBO_MASTER, REFERENCED> objRef = new ComboReference_11<COMBO_MASTER, REFERENCED>(
                Master,
                ReferencedObjSrc,
                ActionSetReferenceToMasterID);

            // The order of registration is the order in which UpdateSmart and DeleteSmart visit
            // references.
            this.ListComboReferenced.Add(objRef);
            return objRef;
        }


        /// <summary>
        /// Works like AddReferencedObject_11 but builds an N:1 reference and returns it as the base
        /// ComboReference type. The parameter order differs: Duplicating comes before the action. A
        /// null source is not logged here.
        /// </summary>
        public ComboReference<COMBO_MASTER, REFERENCED> AddReferencedObject_N1<REFERENCED>(
            COMBO_MASTER Master,
            REFERENCED ReferencedObjSrc,
            bool Duplicating,
            Action<COMBO_MASTER, REFERENCED> ActionSetReferenceToMasterID)
            where REFERENCED : class,
                                IComboReferenced,
                                IHasClone<REFERENCED>,
                                IHasDuplicate<REFERENCED>
        {
            if (ActionSetReferenceToMasterID == null)
                throw new ArgumentNullException("ActionSetReferenceToMasterID");

            ReferencedObjSrc = ReferencedObjSrc.KeepOrDuplicate(Duplicating);


            ComboReference_N1<COMBO_MASTER, REFERENCED> objRef = new ComboReference_N1<COMBO_MASTER, REFERENCED>(
                Master,
                ReferencedObjSrc,
                ActionSetReferenceToMasterID);

            this.ListComboReferenced.Add(objRef);
            return objRef;
        }
        /// <summary>
        /// Holds every reference added through either Add method, in call order.
        /// </summary>
        protected readonly List<ComboReference<COMBO_MASTER>> ListComboReferenced = new List<ComboReference<COMBO_MASTER>>(); 
        #endregion

        #region Lists
        #region AddSlaveObjectListn
        public ComboList_MN<COMBO_MASTER, JOIN, OUTER> AddSlaveObjectListJoinMN<JOIN, OUTER>(
              IEnumerable<JOIN> OriginalSlaveObjects,
              Func<COMBO_MASTER, OUTER, JOIN> FunCreateJoinMN)
              where JOIN : class,
              IHasJoinedTarget<OUTER>,
              IHasDuplicate<JOIN>,
              IComboSlave<COMBO_MASTER, JOIN>
              where OUTER : class,
              IHasID
        {
            // The slaves come back as an array whose JoinedMaster already points at this.Master.
            var listSlaveObjects = KeepOrDuplicateSlaves(OriginalSlaveObjects);

            var objList = new ComboList_MN<COMBO_MASTER, JOIN, OUTER>(
                this.Master,
                listSlaveObjects,
                FunCreateJoinMN);

            // Registration is what makes UpdateSmart and DeleteSmart process this list.
            this.SlaveLists.Add(objList);
            return objList;
        }
        /// <summary>
        /// This M:N variant also needs OUTER to carry a Nazev. The full set of candidate outers and
        /// the sort flag are handed to the list unchanged.
        /// </summary>
        public ComboList_MN_CheckedByNazev<COMBO_MASTER, JOIN, OUTER> AddSlaveObjectListJoinMN_CheckedByNazev<JOIN, OUTER>(
              IEnumerable<JOIN> OriginalSlaveObjects,
              Func<COMBO_MASTER, OUTER, JOIN> FunCreateJoinMN,
              IEnumerable<OUTER> AllOuters,
              bool SortOutersByNazev)
              where JOIN : class,
              IHasJoinedTarget<OUTER>,
              IHasDuplicate<JOIN>,
              IComboSlave<COMBO_MASTER, JOIN>
              where OUTER : class,
              IHasID,
              IHasNazev
        {
            var listSlaveObjects = KeepOrDuplicateSlaves(OriginalSlaveObjects);

            var objList = new ComboList_MN_CheckedByNazev<COMBO_MASTER, JOIN, OUTER>(
                this.Master, listSlaveObjects, FunCreateJoinMN, AllOuters, SortOutersByNazev);

            this.SlaveLists.Add(objList);
            return objList;
        }

        /// <summary>
        /// This M:N variant needs slaves that can save themselves. It also takes a factory that
        /// wraps an outer object into its own combo.
        /// </summary>
        public ComboList_MN_OuterCombo<COMBO_MASTER, TSlave, TOuterClass, TOuterCombo> AddSlaveObjectListJoinMNCombo<TSlave, TOuterClass, TOuterCombo>(
            IEnumerable<TSlave> OriginalSlaveObjects,
            Func<COMBO_MASTER, TOuterClass, TSlave> FunCreateJoinMN,
            Func<TOuterClass, TOuterCombo> FunCreateOuterCombo)
            where TSlave : class,
                                IHasJoinedTarget<TOuterClass>,
                                IHasUpdateSmart,
                                IHasDuplicate<TSlave>,
                                IComboSlave<COMBO_MASTER, TSlave>
            where TOuterClass : class,
                                        IHasID
            where TOuterCombo : class, TOuterClass, IComboMaster<TOuterCombo>
        {
            // Every original join must already point at this master by ID. A mismatch throws a
            // plain Exception before anything is duplicated or registered.
            foreach (var a in OriginalSlaveObjects)
            {
                if (! this.Master.EqualsID(a.JoinedMaster))
                    throw new Exception();
            }

            // The duplicates are checked for master and target; the list itself is built
            // from the duplicates.
            var arrDup = this.KeepOrDuplicateSlaves(OriginalSlaveObjects);
            // Duplication has set JoinedMaster to this.Master. A null master or a null joined
            // target on any duplicate throws before the list is created.
            foreach (var a in arrDup)
            {
                if (a.JoinedMaster == null)
                    throw new NullReferenceException();

                if (a.JoinedTarget == null)
                    throw new NullReferenceException();
            }

            var objList = new ComboList_MN_OuterCombo<COMBO_MASTER, TSlave, TOuterClass, TOuterCombo>(
                this.Master, arrDup, FunCreateJoinMN, FunCreateOuterCombo);

            this.SlaveLists.Add(objList);
            return objList;
        }


        /// <summary>
        /// Plain 1:N list: the slaves are duplicated as needed, re-pointed at the master, wrapped
        /// and registered.
        /// </summary>
        public ComboList_1N<COMBO_MASTER, TSlave> AddSlaveObjectList<TSlave>(IEnumerable<TSlave> OriginalSlaveObjects)
            where TSlave : class,
                                IHasDuplicate<TSlave>,
                                IComboSlave<COMBO_MASTER, TSlave>
        {
            var listSlaveObjects = KeepOrDuplicateSlaves(OriginalSlaveObjects);
            var ret = new ComboList_1N<COMBO_MASTER, TSlave>(this.Master, listSlaveObjects);

            this.SlaveLists.Add(ret);
            return ret;
        }
        #endregion

        /// <summary>
        /// ToArray forces the projection once, so each slave is duplicated exactly once and later
        /// reads see the same instances.
        /// </summary>
        private TSlave[] KeepOrDuplicateSlaves<TSlave>(IEnumerable<TSlave> originalSlaveObjects)
            where TSlave : class,
                                IHasClone<TSlave>,
                                IHasJoinedMaster<COMBO_MASTER>,
                                IHasID,
                                IHasDeleteSmart,
                                IHasDuplicate<TSlave>
        {
            return originalSlaveObjects.Select(a => this.KeepOrDuplicateSlave(a)).ToArray();
        }

        private TSlave KeepOrDuplicateSlave<TSlave>(TSlave a)
            where TSlave : class,
                                IHasClone<TSlave>,
                                IHasJoinedMaster<COMBO_MASTER>,
                                IHasID,
                                IHasDeleteSmart,
                                IHasDuplicate<TSlave>
        {
            // Uses the manager's own Duplicating flag, not a per-call argument.
            var d = a.KeepOrDuplicate(this.Duplicating);
            // Re-points the slave, or its duplicate, at this manager's master, so saving it links
            // it to the new master and not to the source.
            d.JoinedMaster = this.Master;
            return d;
        }

        /// <summary>
        /// Holds the 1:N and all M:N list kinds, since each of them is added here. UpdateSmart and
        /// DeleteSmart visit them in registration order.
        /// </summary>
        protected readonly List<ComboList_1N<COMBO_MASTER>> SlaveLists = new List<ComboList_1N<COMBO_MASTER>>();
        #endregion


        #region Ostatni
        /// <summary>
        /// Set once by the constructor to the instance that received the copied data.
        /// </summary>
        protected COMBO_MASTER Master { get; set; }
        protected bool Duplicating { get; }

        /// <summary>
        /// Used only to save or delete referenced objects in UpdateSmart and DeleteSmart.
        /// </summary>
        private UpdateDeleteRecursionProtection UD_Any { get; } = new UpdateDeleteRecursionProtection(true, true);

        #endregion



        #region Equals and EqualsHash
        public override bool Equals(object obj)
        {
            // Any argument that is not a ComboManager of the same master type, null included,
            // gives false.
            var b = obj as ComboManager<COMBO_MASTER>;
            if (b != null)
                return this.Equals(b);

            // Comparing with any other type, null included, returns false.
            return false;
        }

        /// <summary>
        /// Reads b.Master directly, so the argument must not be null. Two managers are equal when
        /// their masters, reference lists and slave lists all match under Equals and EqualsSafe.
        /// </summary>
        public bool Equals(ComboManager<COMBO_MASTER> b)
        {
            if (!this.Master.Equals(b.Master))
                return false;

            if (!this.ListComboReferenced.EqualsSafe(b.ListComboReferenced))
                return false;

            if (!this.SlaveLists.EqualsSafe(b.SlaveLists))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion



        /// <summary>
        /// Referenced objects are saved first, so that an ID they get on insert can be copied into
        /// the master's key field before the master is written. PageCombo, for example, copies the
        /// Url's ID into UrlID. Slave lists are saved last, after the master exists.
        /// </summary>
        public virtual void UpdateSmart()
        {
            foreach (var a in ListComboReferenced)
            {
                // Only references with a non-null object and CanUpdateReferenced set are saved.
                // SetReferenceToMaster still runs for every reference.
                if (a.IReferencedObject != null && a.CanUpdateReferenced)
                    this.UD_Any.UpdateAnyhow(a.IReferencedObject);

                a.SetReferenceToMaster(this.Master);
            }

            // An ID of zero or less means the master is not stored yet, so it is inserted. An ID
            // of 42 leads to Update only when HasChanged reports a change, and otherwise nothing
            // is written.
            if (this.Master.ID <= 0)
                this.Master.Insert();
            else
                if (this.Master.HasChanged())
                    this.Master.Update();

            foreach (var a in SlaveLists)
                a.UpdateSmart();
        }

        public virtual void DeleteSmart()
        {
            // Slave lists are deleted before the master, the reverse of UpdateSmart.
            foreach (var a in SlaveLists)
                a.DeleteSmart();

            // A master whose ID is zero or less was never stored, so no delete is issued for it.
            if (this.Master.ID > 0)
                this.Master.Delete();

            foreach (var a in ListComboReferenced)
            {
                // Referenced objects are deleted after the master, under the same null and
                // CanUpdateReferenced condition used when saving.
                if (a.IReferencedObject != null && a.CanUpdateReferenced)
                    this.UD_Any.DeleteAnyhow(a.IReferencedObject);

                a.SetReferenceToMaster(this.Master);
            }
        }
    }
}
