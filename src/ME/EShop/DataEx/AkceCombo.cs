/*
 * Wraps an Akce record together with its Url, its EditableContent, its images and its tag joins,
 * so they can be edited as one unit and then saved or deleted together. The constructor builds a
 * ComboManager first and then registers each related object with it. The Url and EditableContent
 * are registered as references, each with a callback that writes its ID into the Akce's UrlID or
 * EditableContentID. The images and tags are registered as lists of join objects. UpdateSmart and
 * DeleteSmart pass the whole set to the manager, and a flag on the constructor chooses between a
 * plain copy and a duplicate.
 */
using FentaNex.Sys;
using System.Collections.Generic;

namespace ME.EShop.DataEx
{
    public class AkceCombo : Akce, IHasStoredValue<AkceCombo>
    {
        public readonly ComboManager<Akce> ComboManager;

        private readonly ComboList_1N<Akce, AkceImage> ListAkceImage;
        private readonly ComboList_MN_CheckedByNazev<Akce, Akce_AkceStitek, AkceStitek> ListAkceStitek;

        private readonly ComboReference<Akce, UrlCombo> UrlComboRef;
        private readonly ComboReference<Akce, EditableContent> EditableContentRef;


        public static AkceCombo Create(Akce akce)
        {
            return new AkceCombo(akce, false);
        }

        public static AkceCombo CreateNew(Common.IDataManager dataSource)
        {
            var akceNew = new Akce(dataSource);
            return Create(akceNew);
        }


        AkceCombo IHasStoredValue<AkceCombo>.StoredValue() => new AkceCombo(this, false);


        /// <summary>
        /// The manager is given both this combo and the source Akce, so the Create methods below
        /// can read the source's related objects and attach copies of them to this combo.
        /// </summary>
        private ComboManager<Akce> CreateComboManager(Akce pageSrc, bool bDuplicating) => new ComboManager<Akce>(this, pageSrc, bDuplicating);


        /// <summary>
        /// Each image join is built by the factory lambda, which pairs this Akce with an
        /// ImageOriginal in a new AkceImage.
        /// </summary>
        private ComboList_1N<Akce, AkceImage> Create_ListAkceImage(Akce akceSrc) => ComboManager.AddSlaveObjectListJoinMN<AkceImage, ImageOriginal>(akceSrc.Kids_AkceImage, ((akce, image) => new AkceImage(akce, image)));

        /// <summary>
        /// DalsiObrazky and Kids_AkceImage both return the same slave list, so images added through
        /// either path show up in both.
        /// </summary>
        public override AkceImage[] DalsiObrazky => ListAkceImage.SlaveObjects;
        public override AkceImage[] Kids_AkceImage => ListAkceImage.SlaveObjects;

        public void AddDalsiObrazek(AkceImage akceImage) => ListAkceImage.AddSlave(akceImage);
        public void AddDalsiObrazekRange(IEnumerable<AkceImage> arrImages) => ListAkceImage.AddSlaveRange(arrImages);

        public void RemoveDalsiObrazek(AkceImage akceImage) => ListAkceImage.RemoveSlave(akceImage);

        /// <summary>
        /// The full set of tags is loaded with SelectAll when the combo is built and sorted by
        /// Nazev, so the on/off list is alphabetical; the last argument turns that sorting on.
        /// </summary>
        private ComboList_MN_CheckedByNazev<Akce, Akce_AkceStitek, AkceStitek> Create_ListAkceStitek(Akce akceSrc) =>
            ComboManager.AddSlaveObjectListJoinMN_CheckedByNazev<Akce_AkceStitek, AkceStitek>(akceSrc.Kids_Akce_AkceStitek, ((akce, stitek) => new Akce_AkceStitek(akce, stitek)), DataSource.SelectAll<AkceStitek>(), true);

        public override Akce_AkceStitek[] Kids_Akce_AkceStitek => ListAkceStitek.SlaveObjects;
        /// <summary>
        /// Returns one entry for every tag, marked checked where this Akce has a join to it.
        /// </summary>
        public IEnumerable<ObjectNazevChecked<AkceStitek>> GetStitkyOnOff() => ListAkceStitek.GetCheckedOnOff();
        public void SetStitekOnOff(ObjectNazevChecked<AkceStitek> objectNazevChecked) => ListAkceStitek.SetCheckedOnOff(objectNazevChecked);

        public override Url Url
        {
            get => UrlComboRef.ReferencedObject;
            // Any Url assigned here is wrapped in a new UrlCombo, so URL, Title and
            // MetaDescription below always act on the wrapper.
            set => UrlComboRef.ReferencedObject = UrlCombo.Create(value, false);
        }
        private UrlCombo UrlCombo => UrlComboRef.ReferencedObject;

        /// <summary>
        /// If the source Akce has no Url, a new Url of type Akce is created, so the UrlCombo
        /// reference always has an object to wrap.
        /// </summary>
        private ComboReference<Akce, UrlCombo> CreateUrlComboRef(Akce akceSrc, bool bDuplicating) => ComboManager.AddReferencedObject_11(this, UrlCombo.Create(akceSrc.Url ?? new Url(UrlType.EType.Akce, DataSource), bDuplicating), (master, url) => master.UrlID = url.ID, bDuplicating);


        public override EditableContent EditableContent
        {
            get => EditableContentRef.ReferencedObject;
            set => EditableContentRef.ReferencedObject = value;
        }
        /// <summary>
        /// As with the Url, a missing EditableContent on the source is replaced by a new one, and
        /// the callback copies its ID into EditableContentID.
        /// </summary>
        private ComboReference<Akce, EditableContent> CreateEditableContentRef(Akce akceSrc, bool bDuplicating) => ComboManager.AddReferencedObject_11(this, akceSrc.EditableContent ?? new EditableContent(DataSource), (master, ec) => master.EditableContentID = ec.ID, bDuplicating);


        /// <summary>
        /// These three properties read and write the current UrlCombo directly, so they follow
        /// whatever Url was last assigned.
        /// </summary>
        public string URL { get => UrlCombo.URL; set => UrlCombo.URL = value; }
        public string Title { get => UrlCombo.Title; set => UrlCombo.Title = value; }
        public string MetaDescription { get => UrlCombo.MetaDescription; set => UrlCombo.MetaDescription = value; }
        public override bool JsemCombo => true;


        public AkceCombo(Akce akceSrc, bool bDuplicating)
            : base(akceSrc.DataSource)
        {
            // ComboManager must be assigned first: each Create call below registers with it and
            // would fail on the still-null field.
            ComboManager = CreateComboManager(akceSrc, bDuplicating);
            UrlComboRef = CreateUrlComboRef(akceSrc, bDuplicating);
            EditableContentRef = CreateEditableContentRef(akceSrc, bDuplicating);
            ListAkceImage = Create_ListAkceImage(akceSrc);
            ListAkceStitek = Create_ListAkceStitek(akceSrc);
        }


        /// <summary>
        /// Clone and StoredValue build a plain copy from this combo's current state; Duplicate
        /// passes true, so the manager treats the copy as a new record.
        /// </summary>
        public AkceCombo Clone() => new AkceCombo(this, false);

        public override Akce Duplicate() => new AkceCombo(this, true);

        public override void DeleteSmart() => ComboManager.DeleteSmart();

        public override void UpdateSmart()
        {
            // A blank or whitespace-only URL is filled from Nazev through EnsureUrlIsValidStatic
            // before the manager saves, so the Url is not stored with an empty address.
            if (URL.IsEmptyTrim()) URL = Url.EnsureUrlIsValidStatic(DataSource, Nazev);
            ComboManager.UpdateSmart();
        }
    }
}
