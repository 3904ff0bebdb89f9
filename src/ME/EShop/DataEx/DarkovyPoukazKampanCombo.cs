/*
 * Turns a gift-voucher campaign into an editable combo whose related objects sit in ComboManager
 * containers. These are two 1:1 email prototypes, an N:1 PDF template, a 1:N list of items and an
 * M:N list of delivery types. The overridden properties read and write those containers instead of
 * the base fields. Saving and deleting go through the manager. Clone and Duplicate both use the
 * copying constructor and differ only in bDuplicate.
 */
using FentaNex.FileFormat.Css;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
    // class DarkovyPoukazKampanCombo

    public class DarkovyPoukazKampanCombo
        : DarkovyPoukazKampan
        , IComboWithSlaveList<DarkovyPoukazKampanCombo, DarkovyPoukazKampan>
    {
        public override DarkovyPoukazKampan Clone() => new DarkovyPoukazKampanCombo(this, false);
        public override DarkovyPoukazKampan Duplicate() => new DarkovyPoukazKampanCombo(this, true);


        ComboManager<DarkovyPoukazKampan> ComboManager { get; }
        ComboList_1N<DarkovyPoukazKampan, DarkovyPoukazKampanPolozka> ListPolozky { get; }
        ComboList_MN<DarkovyPoukazKampan, DarkovyPoukazKampanTypDopravy, TypDopravy> ListTypyDopravy { get; }
        ComboReference_11<DarkovyPoukazKampan, EmailPrototype> ComboRefEmailSKuponem { get; }
        ComboReference_11<DarkovyPoukazKampan, EmailPrototype> ComboRefEmailBezKuponu { get; }
        ComboReference<DarkovyPoukazKampan, Sablona> ComboRefPdfSablonaKuponu { get; }

        public DarkovyPoukazKampanCombo(DarkovyPoukazKampan kampan, bool bDuplicate) : base(kampan.DataSource)
        {
            ComboManager = new ComboManager<DarkovyPoukazKampan>(this, kampan, bDuplicate);
            // The ID setters do nothing until this flag is set. Before the references below exist,
            // an assignment would otherwise reach a null container.
            Initialized = true;

            // A missing email is replaced with a new EmailPrototype, so both 1:1 references always
            // hold an object. The PDF template reference may stay null.
            ComboRefEmailSKuponem = ComboManager.AddReferencedObject_11<EmailPrototype>(this, kampan.EmailSKuponem ?? new EmailPrototype(DataSource), (a, r) => a.EmailSKuponem = r, bDuplicate);
            ComboRefEmailBezKuponu = ComboManager.AddReferencedObject_11<EmailPrototype>(this, kampan.EmailBezKuponu ?? new EmailPrototype(DataSource), (a, r) => a.EmailBezKuponu = r, bDuplicate);
            ComboRefPdfSablonaKuponu = ComboManager.AddReferencedObject_N1<Sablona>(this, kampan.PdfSablonaKuponu, bDuplicate, (a, r) => a.PdfSablonaKuponu = r);
            ListPolozky = ComboManager.AddSlaveObjectList<DarkovyPoukazKampanPolozka>(kampan.Polozky);
            // New delivery types are linked through join rows made by CreateJoin, which ties this
            // combo to the delivery type.
            ListTypyDopravy = ComboManager.AddSlaveObjectListJoinMN<DarkovyPoukazKampanTypDopravy, TypDopravy>(kampan.Kids_DarkovyPoukazKampanTypDopravy, (a, b) => CreateJoin(a, b));
        }
        DarkovyPoukazKampanTypDopravy CreateJoin(DarkovyPoukazKampan kampan, TypDopravy typDopravy) => new DarkovyPoukazKampanTypDopravy(kampan, typDopravy);

        bool Initialized { get; }

        public override DarkovyPoukazKampanPolozka[] Polozky => ListPolozky.SlaveObjects;
        public override DarkovyPoukazKampanTypDopravy[] Kids_DarkovyPoukazKampanTypDopravy => ListTypyDopravy.SlaveObjects;
        public override TypDopravy[] TypyDopravy => ListTypyDopravy.OuterObjects;
        public override Sablona PdfSablonaKuponu { get => ComboRefPdfSablonaKuponu.ReferencedObject; set => ComboRefPdfSablonaKuponu.ReferencedObject = value; }
        public override EmailPrototype EmailSKuponem { get => ComboRefEmailSKuponem.ReferencedObject; set => ComboRefEmailSKuponem.ReferencedObject = value; }
        public override EmailPrototype EmailBezKuponu { get => ComboRefEmailBezKuponu.ReferencedObject; set => ComboRefEmailBezKuponu.ReferencedObject = value; }

        public override int PdfSablonaKuponuID
        {
            get => PdfSablonaKuponu?.ID ?? 0;
            // Setting an ID loads the object from the data source and stores it in the reference,
            // so the getter returns that object's ID, or 0 when the lookup or reference is null.
            set { if (Initialized) PdfSablonaKuponu = DataSource.SelectByID<Sablona>(value); }
        }
        public override int EmailSKuponemID
        {
            get => EmailSKuponem?.ID ?? 0;
            set { if (Initialized) EmailSKuponem = DataSource.SelectByID<EmailPrototype>(value); }
        }
        public override int EmailBezKuponuID
        {
            get => EmailBezKuponu?.ID ?? 0;
            set { if (Initialized) EmailBezKuponu = DataSource.SelectByID<EmailPrototype>(value); }
        }


        public override void DeleteSmart() => ComboManager.DeleteSmart();
        public override void UpdateSmart() => ComboManager.UpdateSmart();


        /// <summary>
        /// The new item is numbered one past the current count, so with two items it gets Poradi 3.
        /// RemovePolozka does not renumber the rest.
        /// </summary>
        public void AddPolozka(DarkovyPoukazKampanPolozka polozkaCombo) { polozkaCombo.Poradi = ListPolozky.SlaveObjects.Length + 1; ListPolozky.AddSlave(polozkaCombo); }
        public void RemovePolozka(DarkovyPoukazKampanPolozka polozkaCombo) => ListPolozky.RemoveSlave(polozkaCombo);

        /// <summary>
        /// Adds or removes the delivery type on the outer side of the M:N list, and the list
        /// manages the matching join row.
        /// </summary>
        public void AddDoprava(TypDopravy typDopravy) => ListTypyDopravy.AddOuterSmart(typDopravy);
        public void RemoveDoprava(TypDopravy typDopravy) => ListTypyDopravy.RemoveOuterSmart(typDopravy);



        #region Explicit


        DarkovyPoukazKampanCombo IHasClone<DarkovyPoukazKampanCombo>.Clone() => new DarkovyPoukazKampanCombo(this, false);

        #endregion Explicit
    }
}
