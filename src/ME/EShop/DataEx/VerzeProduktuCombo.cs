/*
 * Wraps a product version so that its edits are tracked by a ComboManager. Each of the five normal
 * value slots V1 to V5 is held as a one-to-one ComboReference in an array. The version's
 * parameters form a one-to-many slave list that is created only when first needed. Value and ID
 * setters turn their input into a HodnotaCombo and store it in the slot's reference, but only
 * while the version belongs to a ProduktCombo. Equality, stored value, duplicate and clone all
 * build or compare combo instances, and saving and deleting are delegated to the manager.
 */
using System;
using System.Linq;
using FentaNex.Sys;
namespace ME.EShop.DataEx;

public class VerzeProduktuCombo : VerzeProduktu,
    IHasStoredValue<VerzeProduktu>,
    IHasCopyTo<VerzeProduktuCombo>,
    ICombo<VerzeProduktuCombo>,
    IHasDuplicate<VerzeProduktuCombo>,
    IComboSlave<Produkt, VerzeProduktuCombo>,
    IHasJoinedMaster<Produkt>,
    IHasClone<VerzeProduktuCombo>
{
    public ProduktCombo ProduktCombo { get; set; }

    // --
    #region Produkt

    public override Produkt Produkt
    {
        get => ProduktCombo;
        set => throw new NotSupportedException();
    }

    public override int ProduktID
    {
        get => ProduktCombo.ID;
        // Setting is allowed only while no ProduktCombo is attached, and then it has no effect;
        // with an owner attached, any assignment throws.
        set
        {
            if (ProduktCombo != null)
                throw new NotSupportedException();
        }
    }

    #endregion
    // --
    #region IHasJoinedMaster<Produkt>

    public Produkt JoinedMaster
    {
        get => Produkt;
        set
        {
            // Only a ProduktCombo can become the master, and a plain Produkt throws
            // ArgumentOutOfRangeException. Duplicate() creates instances with no owner, and this
            // setter is one way to attach one.
            if (value is not ProduktCombo comboVal)
                throw new ArgumentOutOfRangeException();
            ProduktCombo = comboVal;
        }
    }

    #endregion
    // --
    public override VerzeProduktuParametr[] Parametry => ParametryList.SlaveObjects;

    /// <summary>
    /// Both parameter properties return the slave objects of the same list, so reading either one
    /// creates it.
    /// </summary>
    public override VerzeProduktuParametr[] Kids_VerzeProduktuParametr => ParametryList.SlaveObjects;

    #region HodnotaNormalni1-5

    public override Hodnota HodnotaNormalni1
    {
        get => GetHodnotaNormalniComboRef(EVlastnostVerzeNo.V1).ReferencedObject;
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V1, value);
    }

    public override Hodnota HodnotaNormalni2
    {
        get => GetHodnotaNormalniComboRef(EVlastnostVerzeNo.V2).ReferencedObject;
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V2, value);
    }

    public override Hodnota HodnotaNormalni3
    {
        get => GetHodnotaNormalniComboRef(EVlastnostVerzeNo.V3).ReferencedObject;
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V3, value);
    }

    public override Hodnota HodnotaNormalni4
    {
        get => GetHodnotaNormalniComboRef(EVlastnostVerzeNo.V4).ReferencedObject;
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V4, value);
    }

    public override Hodnota HodnotaNormalni5
    {
        get => GetHodnotaNormalniComboRef(EVlastnostVerzeNo.V5).ReferencedObject;
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V5, value);
    }

    public override int HodnotaNormalni1ID
    {
        get => GetHodnotaNormalniComboID(EVlastnostVerzeNo.V1);
        // The ID is resolved to a Hodnota first: 0 clears the slot, and an unknown ID throws
        // ArgumentOutOfRangeException.
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V1, FindHodnotaByID(value));
    }

    public override int HodnotaNormalni2ID
    {
        get => GetHodnotaNormalniComboID(EVlastnostVerzeNo.V2);
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V2, FindHodnotaByID(value));
    }

    public override int HodnotaNormalni3ID
    {
        get => GetHodnotaNormalniComboID(EVlastnostVerzeNo.V3);
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V3, FindHodnotaByID(value));
    }

    public override int HodnotaNormalni4ID
    {
        get => GetHodnotaNormalniComboID(EVlastnostVerzeNo.V4);
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V4, FindHodnotaByID(value));
    }

    public override int HodnotaNormalni5ID
    {
        get => GetHodnotaNormalniComboID(EVlastnostVerzeNo.V5);
        set => SetHodnotaNormalniHod(EVlastnostVerzeNo.V5, FindHodnotaByID(value));
    }

    #endregion

    public VerzeProduktuCombo(Common.IDataManager dataSource, bool bDuplicating, ProduktCombo produktCombo)
        : this(new VerzeProduktu(dataSource), bDuplicating, produktCombo)
    {
    }

    private readonly VerzeProduktu VerzeProduktuSrc;
    /// <summary>
    /// The array is sized Int(V5) and indexed by no.Int() - 1, so V5 takes the last element; the
    /// constructor fills every slot.
    /// </summary>
    ComboReference<VerzeProduktu, HodnotaCombo>[] Arr_HodnotaNormalniComboRef { get; }  =new ComboReference<VerzeProduktu, HodnotaCombo>[EVlastnostiVerzeNo_Extensions.Int(EVlastnostVerzeNo.V5)];
    public VerzeProduktuCombo(VerzeProduktu verzeProduktuSrc, bool Duplicating, ProduktCombo ProduktCombo)
        : base (verzeProduktuSrc.DataSource)
    {
        verzeProduktuSrc ??= new VerzeProduktu(verzeProduktuSrc.DataSource);
        VerzeProduktuSrc = verzeProduktuSrc;
        // The manager is created before the slot references, which are registered through it.
        ComboManager = new ComboManager<VerzeProduktu>(this, verzeProduktuSrc, Duplicating);

        foreach (var e in EVlastnostiVerzeNo_Extensions.All())
            CreateHodnotaNormalniComboRef(verzeProduktuSrc, Duplicating, e);

        if (Duplicating)
        {
            var parametryList = ParametryList; // to vyvoláme listy, jen když se kopírují - normálně by je vytvořil podle value
        }

        // The owner is assigned last. Until then, and for duplicates where it is null, the value
        // setters do nothing.
        this.ProduktCombo = ProduktCombo;
    }

    #region ParametryList

    CachedProperty
    <ComboList_1N<VerzeProduktu, VerzeProduktuParametr>>
    _ParametryList;

    private ComboList_1N<VerzeProduktu, VerzeProduktuParametr> CreateParametryList(VerzeProduktu VerzeProduktuSrc)
    {
        // The list is seeded from the source's parameters. VerzeProduktuSrc is kept in a field so
        // that this creation can still read them after construction.
        return ComboManager.AddSlaveObjectList<VerzeProduktuParametr>(VerzeProduktuSrc.Kids_VerzeProduktuParametr);
    }

    private ComboList_1N<VerzeProduktu, VerzeProduktuParametr> ParametryList =>
        _ParametryList.GetValue(() => CreateParametryList(VerzeProduktuSrc));

    #endregion ParametryList

    // --
    #region Equals

    public override bool Equals(VerzeProduktu bx)
    {
        if (bx is not VerzeProduktuCombo vp)
            return false;

        if (!EqualsDataEx(vp))
            return false;

        // Parameter lists are compared only if one side has created its list. If neither has,
        // comparing would force both to be built from their sources.
        if ((_ParametryList.Initialized || vp._ParametryList.Initialized)
            && !ParametryList.Equals(vp.ParametryList))
            return false;

        // The loop runs from V1 through V5 inclusive and checks both the normal and the enumerated
        // value in each slot. For example, two versions that differ only in the enumerated value
        // for V3 are unequal.
        for (var en = EVlastnostVerzeNo.V1; en < EVlastnostVerzeNo.V5+1; ++en)
        {
            var h1 = GetHodnotaNormalni(en);
            var h2 = vp.GetHodnotaNormalni(en);
            if (!Object.Equals (h1, h2))
                return false;

            var hv1 = GetHodnotaVyctova(en);
            var hv2 = vp.GetHodnotaVyctova(en);
            if (!Object.Equals(hv1, hv2))
                return false;
        }

        return true;
    }

    #endregion Equals

    #region IHasStoredValue<VerzeProduktu>

    public override VerzeProduktu StoredValue()
    {
        // Null from the base means nothing is stored and is passed on. Otherwise the stored data
        // is wrapped in a non-duplicating combo under the same owner.
        var vpdx = base.StoredValue();
        if (vpdx == null)
            return null;

        return new VerzeProduktuCombo(vpdx, false, this.ProduktCombo);
    }

    #endregion
    // --
    #region 2. úroveň konstruktorů - ENCAPSULATE

    public override VerzeProduktu Duplicate()
    {
        // The duplicate is built in duplicating mode with no owner, so its value setters are
        // ignored until a ProduktCombo is attached.
        return new VerzeProduktuCombo(this, true, null);
    }

    public override void UpdateSmart()
    {
        ComboManager.UpdateSmart();
    }

    public override void DeleteSmart()
    {
        ComboManager.DeleteSmart();
    }

    #endregion 2. úroveň konstruktorů

    // --
    #region ComboManager
    ComboManager<VerzeProduktu> ComboManager { get; set; }
    #endregion
    // --
    #region ICombo<VerzeProduktuCombo>

    public bool EqualsCombo(VerzeProduktuCombo b)
    {
#pragma warning disable CS8604
        // Combos are compared by their managers, not by the overridden Equals above.
        return this.ComboManager.Equals(b.ComboManager);
#pragma warning restore CS8604
    }

    public VerzeProduktuCombo StoredValueCombo()
    {
        // The cast holds because StoredValue returns either null or a VerzeProduktuCombo.
        return (VerzeProduktuCombo)StoredValue();
    }
    VerzeProduktuCombo IHasDuplicate<VerzeProduktuCombo>.Duplicate()
    {
        return new VerzeProduktuCombo(this, true, null);
    }

    public void CopyTo(VerzeProduktuCombo obj)
    {
        throw new NotSupportedException();
    }

    #endregion ICombo<VerzeProduktuCombo>

    // --
    #region IHasClone<VerzeProduktuCombo>

    public VerzeProduktuCombo Clone()
    {
        // Unlike Duplicate, a clone keeps the owner and is built in non-duplicating mode.
        return new VerzeProduktuCombo(this, false, this.ProduktCombo);
    }


    #endregion IHasClone<VerzeProduktuCombo>

    // --
    // --
    #region druhá vrstva customizace - pod EnumVlastnost (3/6)

    public HodnotaVyctova FindHodnotaVyctovaByID(int nID)
    {
        // 0 means no value and gives null; a non-zero ID that DataSource.Status does not find
        // throws ArgumentOutOfRangeException.
        return nID == 0 ? null : DataSource.Status.Get_HodnotaVyctova_ByID(nID) ?? throw new ArgumentOutOfRangeException();
    }

    #endregion

    public void SetValueLang<TYP>(EVlastnostVerzeNo no, TYP value)
    {
        // The product type decides which property sits in the slot. A slot with no property
        // throws, and enumerated properties go to SetHodnotaVyctova instead of the normal path.
        var vlastnost = TypProduktu.GetVlastnostVerze(no);
        if (vlastnost == null)
            throw new ArgumentOutOfRangeException();

        if (vlastnost.JeVyctova)
        {
            SetHodnotaVyctova(no, value);
        }
        else
        {
            SetHodnotaNormalniTyped(no, value);
        }
    }

    #region HODNOTA NORMÁLNÍ
    public void SetHodnotaNormalniTyped<TYP>(EVlastnostVerzeNo no, TYP value)
    {
        var vlastnost = TypProduktu.GetVlastnostVerze(no);
        // An existing Hodnota is changed in place, and only when the typed value differs.
        // Otherwise a new Hodnota is created for the property and put into the slot, which does
        // nothing while no ProduktCombo is attached.
        var h = GetHodnota(vlastnost);
        if (h is Hodnota hto)
        {
            if (!Object.Equals(hto.GetValueTyped<TYP>(), value))
                hto.SetValueTyped(value);
        }
        else
        {
            // vytvořím novou hodnotu a nastavím jí
            hto = Hodnota.Create(vlastnost, value);
            SetHodnotaNormalniHod(no, hto);
        }
    }
    #endregion
    // --

    #region HodnotaVlastnosti

    public void SetHodnotaVlastnostiVerze<TYP>(Vlastnost vlastnost, TYP value)
    {
        // A property with no version slot in this product type throws ArgumentException, and
        // enumerated properties are not supported here.
        var no = TypProduktu.GetNoVlastnostiVerze(vlastnost) 
            ?? throw new ArgumentException();

        if (vlastnost.JeVyctova)
            throw new NotSupportedException();
        else
            SetHodnotaNormalniTyped(no, value);
    }

    public void SetHodnotaVlastnostiVerze_IfExists<TYP>(Vlastnost vlastnost, TYP value)
    {
        var no = TypProduktu.GetNoVlastnostiVerze(vlastnost);
        // A property with no slot is accepted only when the value is null; a non-null value for it
        // throws ArgumentException below.
        if (no == null && value == null)
            return; // to se hodi when set to null
        
        if (no == null)
            throw new ArgumentException();

        if (vlastnost.JeVyctova)
            throw new NotSupportedException();
        else
            SetHodnotaNormalniTyped(no.Value, value);
    }

    public override VerzeProduktuParametr RegisterParametrVerze
        (Vlastnost vlastnost)
    {
        // An existing parameter for the property is returned as it is, so repeated calls add no
        // duplicates. A new one is added to ParametryList, which creates the list if needed.
        var par = GetParametrVerze(vlastnost);
        if (par != null)
            return par;

        var pkparv = new VerzeProduktuParametr (DataSource)
        {
            VerzeProduktu = this,
            Vlastnost = vlastnost,
        };
        ParametryList.AddSlave(pkparv);

        return pkparv;
    }
    #endregion

    // --
    #region HodnotaNormalni

    private void SetHodnotaNormalniHod(EVlastnostVerzeNo no, Hodnota hodnota)
    {
        // Without an owner the assignment is dropped with no error. The Hodnota is wrapped with
        // identitySrc false and passed to SetHodnotaNormalniCombo, which wraps it again before
        // storing it.
        if (ProduktCombo != null)
        {
            HodnotaCombo hc = HodnotaCombo.CreateOrNull(hodnota, /*identitySrc:*/ false);
            SetHodnotaNormalniCombo(hc, no);
        }
    }

    private HodnotaCombo GetHodnotaNormalniCombo(EVlastnostVerzeNo no)
    {
        return GetHodnotaNormalniComboRef(no).ReferencedObject;
    }

    private void SetHodnotaNormalniCombo(HodnotaCombo hodnotaComboSrc, EVlastnostVerzeNo no)
    {
        if (ProduktCombo != null)
        {
            HodnotaCombo hollow = HodnotaCombo.CreateOrNull(hodnotaComboSrc, /*identitySrc:*/ false);
            GetHodnotaNormalniComboRef(no).ReferencedObject = hollow;
        }
    }

    /// <summary>
    /// Slots are numbered from 1, so no.Int() - 1 gives the array index.
    /// </summary>
    private ComboReference<VerzeProduktu, HodnotaCombo> GetHodnotaNormalniComboRef(EVlastnostVerzeNo no)
        => Arr_HodnotaNormalniComboRef[no.Int() - 1];
    private void SetHodnotaNormalniComboRef(EVlastnostVerzeNo no, ComboReference<VerzeProduktu, HodnotaCombo> comboRef)
        => Arr_HodnotaNormalniComboRef[no.Int() - 1] = comboRef;

    private int GetHodnotaNormalniComboID(EVlastnostVerzeNo no)
    {
        HodnotaCombo hcm = GetHodnotaNormalniCombo(no);
        // An empty slot reads as ID 0, which FindHodnotaByID also treats as no value.
        return hcm?.ID ?? 0;
    }

    private Hodnota FindHodnotaByID(int nID)
    {
        return nID == 0 ? null : DataSource.Status.Get_Hodnota_ByID(nID) ?? throw new ArgumentOutOfRangeException();
    }

    void CreateHodnotaNormalniComboRef(VerzeProduktu verzeProduktuSrc, bool bDuplicating, EVlastnostVerzeNo no)
    {
        Hodnota hn = verzeProduktuSrc.GetHodnotaNormalni(no);
        // The source's slot value is wrapped using the duplicating flag; a null value stays null.
        HodnotaCombo hc = HodnotaCombo.CreateOrNull(hn, bDuplicating);

        // The callback writes the referenced combo back into the master's slot through
        // SetHodnotaNormalni. Because it captures no, each slot updates its own field.
        var comboRef = ComboManager.AddReferencedObject_11<HodnotaCombo>(
                                            this,
                                            hc,
                                            (master, val) => master.SetHodnotaNormalni(val, no),
                                            bDuplicating);
        SetHodnotaNormalniComboRef(no, comboRef);
    }

    #endregion // HodnotaNormalni
}
