/*
 * Extends ComboManager with a list of language-specific slave objects, one for each Language, that
 * belong to a master. The list is built only on first use, through a callback that supplies the
 * source's language objects. Language versions are added and removed through this manager.
 * UpdateSmart points each language object at the master's ID before saving it, and DeleteSmart
 * removes the language objects before the master.
 */
using FentaNex.Sys;
using System;
using System.Linq;

namespace ME.EShop.DataEx
{
    public class ComboManagerLang<COMBO_MASTER, LANG_SPEC, ILANG_COMMON_DATA> : ComboManager<COMBO_MASTER>
        where COMBO_MASTER : class, IComboMasterLang<COMBO_MASTER>
        where LANG_SPEC : class, IHasJoinedMasterID, IComboSlaveLang<COMBO_MASTER, LANG_SPEC>
        where ILANG_COMMON_DATA : class, ILangCommonData
    {
        /// <summary>
        /// Called once, when the language list is first built, to supply the language objects
        /// copied from the source master.
        /// </summary>
        protected Func<LANG_SPEC[]> FunGetOriginalLangSpecObjects;

        public LANG_SPEC[] LangSpecObjects => LangList.SlaveObjects.ToArray();
        private ComboList_1N<COMBO_MASTER, LANG_SPEC> LangList => _LangList.GetValue(CreateLangList);
        private CachedProperty<ComboList_1N<COMBO_MASTER, LANG_SPEC>> _LangList;

        private readonly UpdateDeleteRecursionProtection UD_Any = new UpdateDeleteRecursionProtection(true, true);


        public ComboManagerLang(COMBO_MASTER objMasterThis, COMBO_MASTER objMasterSrc, Func<LANG_SPEC[]> funGetOriginalLangSpecObjects, bool bDuplicating)
            : base(objMasterThis, objMasterSrc, bDuplicating)
        {
            FunGetOriginalLangSpecObjects = funGetOriginalLangSpecObjects;

            if (bDuplicating)
            {
                // Reading LangList makes the list, and with it the language objects, be created at
                // once when duplicating, rather than on first use.
                var lolo = LangList;
            }
        }

        private ComboList_1N<COMBO_MASTER, LANG_SPEC> CreateLangList()
        {
            var originalObjects = FunGetOriginalLangSpecObjects();
            return new ComboList_1N<COMBO_MASTER, LANG_SPEC>(Master, originalObjects);
        }



        public ILangObject CreateLanguageVersion(Language Language, Func<Language, LANG_SPEC> FunCreateLangObject)
        {
            // The factory creates the object, and LanguageID is then set here, so the factory does
            // not need to set it.
            LANG_SPEC A = FunCreateLangObject(Language);
            A.LanguageID = Language.ID;
            // A second version for a language that already has one is still added; no check is
            // made here.
            this.LangList.AddSlave(A);
            return A;
        }

        public void RemoveLanguageVersion(Language lang)
        {
            // Only the first object matching the language's ID is removed. If there is no match,
            // nothing happens.
            var langObj = LangList.SlaveObjects.FirstOrDefault(a => a.LanguageID == lang.ID);
            if (langObj != null) LangList.RemoveSlave(langObj);
        }


        public override void UpdateSmart()
        {
            base.UpdateSmart();

            // If the language list was never read, it is not built here just to save it.
            if (_LangList.Initialized)
            {
                var master = this.Master;
                foreach (var slave in this.LangSpecObjects)
                {
                    // The master's ID is read after the base update and copied into each language
                    // object, but only where it differs.
                    if (slave.JoinedMasterID != master.ID) slave.JoinedMasterID = master.ID;
                    UD_Any.UpdateAnyhow(slave);
                }
            }
        }

        public override void DeleteSmart()
        {
            // Reading LangSpecObjects builds the list if it was never read, so the source's
            // language objects are deleted too. They are deleted before the base deletes the
            // master.
            foreach (var lang in LangSpecObjects) UD_Any.DeleteAnyhow(lang);
            base.DeleteSmart();
        }
    }
}
