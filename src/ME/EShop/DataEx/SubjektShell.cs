/*
 * Groups a subject record with its linked address, contact, bank-connection shell and login
 * account. The constructors load the linked parts by the IDs stored on the subject, and a failed
 * address, contact or account lookup is replaced by a new object. The flat string properties
 * forward to the address, contact and bank parts. Saving writes the linked parts first, copies
 * their IDs onto the subject and then writes the subject. CreateFromData and SaveToData convert
 * the whole group to and from a data object, and the change, emptiness and reason checks combine
 * the results of the parts.
 */
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;

using System.Windows.Forms;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    public class SubjektShell
    {
        /// <summary>
        /// The constructors set all five fields to objects, so the forwarding properties and
        /// HasChanged dereference them directly; after CreateFromData they hold whatever each
        /// part's factory returned, so the aggregate members that may run on such a shell use
        /// null-conditional access.
        /// </summary>
        private Subjekt subjekt = null;
        private Adresa adresa = null;
        private Kontakt kontakt = null;
        private BankovniSpojeniShell bankovniSpojeniShell = null;
        private LoginAccount account = null;

        /// <summary>
        /// Each of the five parts is passed with a null check.
        /// </summary>
        internal Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_SubjektShell_Data SaveToData()
        {
            // A missing part becomes a null argument, in the order subject, address, contact, bank
            // shell, account.
            return DataSource.CF.Cms.VisitorStatusServices.NewSubjectShell(
                    Subjekt?.SaveToData(),
                    Adresa?.SaveToData(),
                    Kontakt?.SaveToData(),
                    BankovniSpojeniShell?.SaveToData(),
                    account?.SaveToData()
                );
        }

        public static SubjektShell CreateFromData(
          Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_SubjektShell_Data src,
          ME.EShop.Common.IDataManager dataSource
          )
        {
            if (src == null)
                return null;

            // The constructor first looks up subject ID 0 through dataSource and builds default
            // parts; the initializer then replaces all five fields with parts built from src, so
            // those defaults are discarded.
            var obj = new SubjektShell(dataSource)
            {
                subjekt = ME.EShop.DataEx.Subjekt.CreateFromData(src.Subjekt, dataSource),
                adresa = ME.EShop.DataEx.Adresa.CreateFromData(src.Adresa, dataSource),
                kontakt = ME.EShop.DataEx.Kontakt.CreateFromData(src.Kontakt, dataSource),
                bankovniSpojeniShell = ME.EShop.DataEx.BankovniSpojeniShell.CreateFromData(src.BankovniSpojeniShell, dataSource),
                account = ME.EShop.DataEx.LoginAccount.CreateFromData( src.LoginAccount, dataSource)
            };

            return obj;
        }

        public ME.EShop.Common.IDataManager DataSource { get; }

        public bool IsEmpty
        {
            get
            {
                // A null part counts as not empty, because null?.IsEmpty gives null, which is !=
                // true, so the shell reports empty only when all five parts exist and each reports
                // IsEmpty.
                if (subjekt?.IsEmpty != true)
                    return false;
                else if (adresa?.IsEmpty != true)
                    return false;
                else if (kontakt?.IsEmpty != true)
                    return false;
                else if (bankovniSpojeniShell?.IsEmpty != true)
                    return false;
                else if (account?.IsEmpty != true)
                    return false;
                else
                    return true;
            }
        }

        public Firma Firma
        {
            get
            {
                // Only the first linked firm is returned, and an empty array yields null.
                var obj = subjekt.Kids_Firmy;
                if (obj.Length > 0)
                    return obj[0];
                else
                    return null;
            }
        }

        public Osoba Osoba
        {
            get
            {
                var obj = subjekt.Kids_Osoby;
                if (obj.Length > 0)
                    return obj[0];
                else
                    return null;
            }
        }

        public string Nazev
        {
            get
            {
                // The firm name takes precedence, so a subject with both a firm and a person is
                // named after the firm; a subject with neither gives null.
                var firma = Firma;
                if (firma != null)
                    return firma.Nazev;

                var osoba = Osoba;
                if (osoba!=null)
                    return osoba.PrijmeniAJmeno;

                return null;
            }
        }

        public Subjekt Subjekt { get { return subjekt; } }
        public Adresa Adresa { get { return adresa; } }
        public Kontakt Kontakt { get { return kontakt; } }
        public LoginAccount LoginAccount { get { return account; } }
        public BankovniSpojeniShell BankovniSpojeniShell { get { return bankovniSpojeniShell; } }
        /// <summary>
        /// These setters write straight into the part objects; nothing is stored until an update
        /// method runs.
        /// </summary>
        public string Ulice { get { return adresa.Ulice; } set { adresa.Ulice = value; } }
        public string CisloPopisne { get { return adresa.CisloPopisne; } set { adresa.CisloPopisne = value; } }
        public string Obec { get { return adresa.Obec; } set { adresa.Obec = value; } }
        public string PSC { get { return adresa.PSC; } set { adresa.PSC = value; } }
        /// <summary>
        /// Email and Telefon map to the first contact slots; a second email is exposed, a second
        /// phone is not.
        /// </summary>
        public string Email { get { return kontakt.Email1; } set { kontakt.Email1 = value; } }
        public string Email2 { get { return kontakt.Email2; } set { kontakt.Email2 = value; } }
        public string Fax { get { return kontakt.Fax; } set { kontakt.Fax = value; } }
        public string Telefon { get { return kontakt.Telefon1; } set { kontakt.Telefon1 = value; } }
        public string Web { get { return kontakt.Web; } set { kontakt.Web = value; } }


        public string NazevBanky { get { return bankovniSpojeniShell.NazevBanky; } set { bankovniSpojeniShell.NazevBanky = value; } }
        public string Ucet { get { return bankovniSpojeniShell.Ucet; } set { bankovniSpojeniShell.Ucet = value; } }
        public string CisloUctu { get { return bankovniSpojeniShell.CisloUctu; } set { bankovniSpojeniShell.CisloUctu = value; } }
        public string PredcisliUctu { get { return bankovniSpojeniShell.PredcisliUctu; } set { bankovniSpojeniShell.PredcisliUctu = value; } }
        public string KodBanky { get { return bankovniSpojeniShell.KodBanky; } set { bankovniSpojeniShell.KodBanky = value; } }
        public string SWIFT { get { return bankovniSpojeniShell.SWIFT; } set { bankovniSpojeniShell.SWIFT = value; } }
        public string IBAN { get { return bankovniSpojeniShell.IBAN; } set { bankovniSpojeniShell.IBAN = value; } }


        public bool HasChanged()
        {
            // The parts are checked with short-circuit evaluation, so the account is consulted
            // only when none of the other four has changed.
            if (subjekt.HasChanged() || adresa.HasChanged() || kontakt.HasChanged() || bankovniSpojeniShell.HasChanged())
                return true;
            else
                return account.HasChanged();
        }


        public static DataGridEx.GridFormatter GridFormat
        {
            get
            {
                // A new formatter is built on each access, with one text column bound to the Nazev
                // property, header "Název", width 150.
                var obj = new DataGridEx.GridFormatter();
                obj.AddColumnFormatter("Nazev", "Název", typeof(DataGridTextBoxColumn), 150);
                return obj;

            }
        }

        public string SerializationNeededReason
        {
            get
            {
                // Returns the first non-empty reason in the order subject, address, contact, bank
                // shell, account, or null when none of them gives one.
                var reason = subjekt?.SerializationNeededReason;
                if (reason.IsNotEmpty())
                    return reason;

                reason = adresa?.SerializationNeededReason;
                if (reason.IsNotEmpty())
                    return reason;

                reason = kontakt?.SerializationNeededReason;
                if (reason.IsNotEmpty())
                    return reason;

                reason = bankovniSpojeniShell?.SerializationNeededReason;
                if (reason.IsNotEmpty())
                    return reason;

                reason = account?.SerializationNeededReason;
                if (reason.IsNotEmpty())
                    return reason;

                return null;
            }
        }

        public SubjektShell(ME.EShop.Common.IDataManager dataSource)
            : this(dataSource, 0)
        {
            DataSource = dataSource;        // uz nemusi byt v konstruktoru this
        }

        /// <summary>
        /// Only the ID of the passed subject is used: the subject is looked up again, so the shell
        /// holds what SelectByID returns, not necessarily the passed instance.
        /// </summary>
        public SubjektShell(ME.EShop.Common.IDataManager dataSource, Subjekt subjekt)
            : this(dataSource, subjekt.ID)
        {
        }

        public SubjektShell(ME.EShop.Common.IDataManager dataSource, int nSubjektID)
        {
            DataSource = dataSource;    // uz nemusi byt v konstruktoru this
            // When no record exists, a new Subjekt is created, and its ID fields then drive the
            // lookups of the linked parts below.
            this.subjekt = dataSource.SelectByID<Subjekt>(nSubjektID);
            if (subjekt == null)
                subjekt = new Subjekt(dataSource);


            this.kontakt = dataSource.SelectByID<Kontakt>(subjekt.KontaktID);
            if (kontakt == null)
                this.kontakt = new Kontakt(dataSource);

            this.adresa = dataSource.SelectByID<Adresa>(subjekt.AdresaID);
            if (adresa == null)
                this.adresa = new Adresa(dataSource);


            this.account = dataSource.SelectByID<LoginAccount>(subjekt.LoginAccountID);
            if (account == null)
                this.account = new LoginAccount(dataSource);


            // The bank record is not replaced when missing: the lookup result, possibly null, is
            // passed as is to the shell constructor.
            var bankSpoj = dataSource.SelectByID<BankovniSpojeni>(subjekt.BankovniSpojeniID);
            this.bankovniSpojeniShell = new BankovniSpojeniShell(dataSource, bankSpoj);
        }

        #region Update

        /// <summary>
        /// Address and contact are saved before their IDs are copied, so newly created parts have
        /// IDs by the time the subject stores them.
        /// </summary>
        public void UpdateSmartEx()
        {
            adresa.UpdateSmartEx();
            kontakt.UpdateSmartEx();
            // An empty bank shell is not saved, yet its BankovniSpojeni.ID is still copied onto
            // the subject below.
            if (!bankovniSpojeniShell.IsEmpty)
                bankovniSpojeniShell.UpdateSmartEx();

            this.subjekt.AdresaID = adresa.ID;
            this.subjekt.KontaktID = kontakt.ID;
            this.subjekt.BankovniSpojeniID = this.bankovniSpojeniShell.BankovniSpojeni.ID;

            this.subjekt.UpdateSmartEx();
        }

        public void UpdateSmart()
        {
            // Unlike UpdateSmartEx, the bank shell is saved even when empty, and each part may be
            // null.
            adresa?.UpdateSmartEx();      // Diky tomu, ze jsou Cleared* objekty, je to OK. Jinak by to bylo Error
            kontakt?.UpdateSmartEx();     // Diky tomu, ze jsou Cleared* objekty, je to OK. Jinak by to bylo Error
            bankovniSpojeniShell?.UpdateSmartEx();    // Diky tomu, ze jsou Cleared* objekty, je to OK. Jinak by to bylo Error

            // A missing part leaves ID 0 on the subject; for example, a null contact sets
            // KontaktID to 0.
            subjekt.AdresaID = adresa?.ID ?? 0;
            subjekt.KontaktID = kontakt?.ID ?? 0;
            subjekt.BankovniSpojeniID = bankovniSpojeniShell?.BankovniSpojeni.ID ?? 0;

            // The subject itself is saved with UpdateSmart, while the parts use UpdateSmartEx.
            this.subjekt.UpdateSmart();
        }
        #endregion

        public void DeleteSmart()
        {
            // The subject is deleted first, then the bank shell, contact and address; the login
            // account is left in place.
            subjekt.DeleteSmart();
            bankovniSpojeniShell.DeleteSmart();
            kontakt.DeleteSmart();
            adresa.DeleteSmart();
        }
    }
}
