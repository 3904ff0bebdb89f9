/*
 * Presents a product language variant as a combo object. A ComboManager built from a source
 * ProduktLangSpec tracks the copy, and two one-to-one references hold its URL and editable
 * content. The owning product is read from ProduktCombo rather than from the base field. Saving
 * and deleting go through the manager, and deleting first detaches the variant from its product.
 */
using System;
using FentaNex.Sys;
namespace ME.EShop.DataEx;

public class ProduktLangSpecCombo : ProduktLangSpec,
    IHasJoinedMasterID,
    ICombo<ProduktLangSpecCombo>,
    IComboSlaveLang<Produkt, ProduktLangSpecCombo>,
    IHasClone<ProduktLangSpecCombo>,
    ILangObject
{
    public const string DebugIdent = "ProduktLangSpecCombo";

    public override ProduktLangSpec Duplicate()
    {
        // This passes true, so the manager and both references are built in duplicating mode;
        // Clone at the bottom passes false instead.
        return Create (ProduktCombo, this, /*Duplicate:*/ true);
    }
    // --

    // --
    #region Produkt Master

    public Produkt JoinedMaster
    {
        get => Produkt;
        set => throw new NotSupportedException();
    }
    public int JoinedMasterID
    {
        get => ProduktID;
        set => ProduktID = value;
    }

    public override Produkt Produkt
    {
        get => ProduktCombo;
        // Assignments are discarded, so the owner can change only through ProduktCombo.
        set { }
    }

    #endregion


    #region Url

    public override Url Url
    {
        get => UrlComboRef.ReferencedObject;
        // A plain Url is wrapped in a new UrlCombo with identitySrc false before it is stored in
        // the reference.
        set => UrlComboRef.ReferencedObject= UrlCombo.Create (value, /*identitySrc:*/ false);
    }
    #endregion // Url


    #region EditableContent

    public override EditableContent EditableContent
    {
        get => EditableContentRef.ReferencedObject;
        set => EditableContentRef.ReferencedObject = value;
    }
    #endregion // EditableContent

    public ProduktCombo ProduktCombo { get; set; }
    public static ProduktLangSpecCombo Create (ProduktCombo ProduktCombo, ProduktLangSpec ProduktLangSpec, bool Duplicate = false)
    {
        return new ProduktLangSpecCombo (ProduktLangSpec, Duplicate) { ProduktCombo = ProduktCombo };
    }
    // --

    private ComboManager<ProduktLangSpec> ComboManager { get; set; }

    private ComboReference<ProduktLangSpec, UrlCombo> UrlComboRef { get; set; }

    private ComboReference<ProduktLangSpec, EditableContent> EditableContentRef { get; set; }

    public ProduktLangSpecCombo(ProduktLangSpec produktLangSpecSrc, bool bDuplicating)
        : base(produktLangSpecSrc.DataSource)
    {
        // The manager has to exist before the references below, which are registered through it.
        ComboManager = new ComboManager<ProduktLangSpec>(this, produktLangSpecSrc, bDuplicating);

        if (bDuplicating)
            DuplicatingCleanup();

        // Each reference gets a callback that copies the referenced object's ID into the master's
        // key field, e.g. UrlID = url.ID.
        UrlComboRef = ComboManager.AddReferencedObject_11<UrlCombo>(
                                        this,
                                        UrlCombo.Create(produktLangSpecSrc.Url, bDuplicating),
                                        (master, url) => master.UrlID = url.ID,
                                        bDuplicating);

        // A source without editable content gives null here.
        EditableContentRef = ComboManager.AddReferencedObject_11<EditableContent>(
                                        this,
                                        produktLangSpecSrc.EditableContent?.KeepOrDuplicate (bDuplicating),
                                        (master, ec) => master.EditableContentID = ec.ID,
                                        bDuplicating);
    }

    #region CodeGen 3-24 - per specific rules

    public override void UpdateSmart()
    {
        GetEditableContentSure (); // forces creation
        ComboManager.UpdateSmart();
    }

    public override void DeleteSmart()
    {
        // The variant is removed from its product before the manager deletes the tracked objects.
        ProduktCombo.RemoveLangSpec (this);
        ComboManager.DeleteSmart();
    }
    #endregion // ICombo-3-24 - per specific rules

    // --

    ProduktLangSpecCombo IHasClone<ProduktLangSpecCombo>.Clone()
    {
        return Create (ProduktCombo, this, /*Duplicate:*/ false);
    }
}
