/*
 * Holds the shared helpers that a data collection hands to its user interface. These are a cached
 * data manager whose Status supplies languages and settings, callbacks for showing pages, URLs and
 * articles, connection credentials, and a registry of modeless forms. The registry uses two
 * dictionaries. Forms for records with a nonzero ID are keyed by runtime type name plus ID, and
 * forms for records still at ID 0 are keyed by their UniqueIdent. RegisterModelessForm either
 * brings an already registered form to the front or creates and runs a new one. Closing a form
 * removes its entries, and Dispose disposes every registered form.
 */
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ME.EShop
{
    /// <summary>
    /// Base objekt, do ktereho dava DataCollection.Master svoje pomocne objekty pouzitelne treba pro data binding nebo pro zobrazovani log, apod.
    /// </summary>
    public class MasterInfo : IMasterInfo
    {
        public DataManagerCached                            DataManagerCached { get; set; }
        public Action<Page>                                 ShowPage { get; set; }
        public Action<Url>                                  ShowUrl { get; set; }
        public Action<Clanek>                               ShowClanek { get; set; }
        public Action                                       SafeDoEvents { get; set; }
        public Action                                       ReloadPageIfPossible { get; set; }
        /// <summary>
        /// DefaultLanguage and Nastaveni read through Status without a null check, so they need
        /// DataManagerCached set first. Status itself is null while DataManagerCached is null.
        /// </summary>
        public  Language                                    DefaultLanguage => Status.DefaultLanguage;
        public  NastaveniEshop                              Nastaveni => Status.Nastaveni;
        public  Status                                      Status => DataManagerCached?.Status;
        public Shopconnect                                  Shopconnect { get; set; }
        /// <summary>
        /// While Status is null, the getter returns null and the setter does nothing.
        /// </summary>
        public Language                                     CurrentLanguage { get => this.Status?.CurrentLanguage; set { if (Status != null) Status.CurrentLanguage = value; } }
        public string                                       WebURLNoSSL { get; set; }
        /// <summary>
        /// AccountName and Password need Shopconnect to be set, or reading them throws.
        /// </summary>
        public string                                       AccountName => Shopconnect.AccountName;
        public string                                       Password => Shopconnect.Password;
        /// <summary>
        /// Forms for records that have a nonzero ID, keyed by the string from GetIdentString.
        /// </summary>
        private readonly SafeDictionary<string, Form>       arrModelessFormsByIDString = new SafeDictionary<string, Form>();
        /// <summary>
        /// Forms for records whose ID is still 0, keyed by UniqueIdent.
        /// </summary>
        private readonly SafeDictionary<string, Form>       arrNewModelessFormsByUID = new SafeDictionary<string, Form>();
        public MasterInfo()
        {
        }

        public void Dispose()
        {
            if (arrModelessFormsByIDString != null)
            {
                foreach (Form form in arrModelessFormsByIDString.Values) form.Dispose();
                arrModelessFormsByIDString.Clear();
            }
            if (arrNewModelessFormsByUID != null)
            {
                foreach (Form form in arrNewModelessFormsByUID.Values) form.Dispose();
                arrNewModelessFormsByUID.Clear();
            }
            // DataManagerCached is cleared first, so Status is already null when CurrentLanguage
            // is assigned below, and that assignment changes nothing.
            DataManagerCached = null;
            ShowPage = null;
            ShowUrl = null;
            ShowClanek = null;
            SafeDoEvents = null;
            Shopconnect = null;
            CurrentLanguage = null;
            WebURLNoSSL = null;
        }

        public void RegisterModelessForm<T>(IModelessIdent objData, Func<T> fceCreateForm, Action<T> fceRunForm) where T : Form
        {
            Debug.Assert(objData != null);
            string                  strIdentString = GetIdentString(objData);

            // The code treats a null lookup result as meaning no form is registered under the key.
            Form                    formBase = arrNewModelessFormsByUID[objData.UniqueIdent];
            if (formBase != null) // pokud je to nove vyrobene, a pak mu prided id, pak musim presunout do hashe s databazovym ID:
            {
                // A form opened while its record had ID 0 is moved to the ID dictionary once the
                // record has an ID. If a form already sits under that ID key, the existing one is
                // kept there.
                if (objData.ID != 0)
                {
                    arrNewModelessFormsByUID.Remove(objData.UniqueIdent);
                    if (arrModelessFormsByIDString[strIdentString] == null) arrModelessFormsByIDString[strIdentString] = formBase;
                }
            }
            // The UniqueIdent lookup found nothing, so the form is looked up by type name and ID.
            if (formBase == null) formBase = arrModelessFormsByIDString[strIdentString];

            T                       form = formBase as T;
            Debug.Assert((formBase != null) == (form != null));
            if (form != null) form.BringToFront();
            else{
                form                   = fceCreateForm();
                // A new form goes into the ID dictionary when the record has an ID, otherwise into
                // the UniqueIdent dictionary. Only then is it run.
                if (objData.ID != 0) arrModelessFormsByIDString[strIdentString] = form;
                else                 arrNewModelessFormsByUID[objData.UniqueIdent] = form;
                fceRunForm(form);
            }
            // Closing the form removes its entries from both dictionaries.
            form.FormClosed        += (a, b) => UnregisterModelessForm(objData, form);
        }

        public void UnregisterModelessForm<T>(IModelessIdent objData, T a) where T:Form
        {
            // Both keys are removed, so the entry goes whichever dictionary holds it.
            string                  strIdentString  = GetIdentString(objData);
            arrModelessFormsByIDString.Remove(strIdentString);
            arrNewModelessFormsByUID.Remove(objData.UniqueIdent);
        }

        /// <summary>
        /// The key uses the runtime type name of the record and its ID, e.g. "…TypeName!!42".
        /// </summary>
        private string GetIdentString<T>(T objData)  where T:IModelessIdent
        {
            // For a null record, the key falls back to the static type T with ID 0.
            if (objData != null) return objData.GetType().FullName + "!!" + objData.ID.ToString();
            else return typeof(T).FullName + "!!0";
        }
    }
}
