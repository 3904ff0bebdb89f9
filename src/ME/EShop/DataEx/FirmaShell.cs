/*
 * Gathers a company record, its subject shell and its contact-person shells into one unit that a
 * form or grid can edit through flat pass-through properties. The ID constructor loads the
 * company, builds the subject shell from its SubjektID and wraps every stored contact child in a
 * FirmaKontaktniOsobaShell. UpdateSmart writes in dependency order (subject, then company, then
 * contacts) and afterwards removes stored contacts that are no longer in the shell's list. Change
 * detection and emptiness look at all three kinds of parts. SaveToData and CreateFromData convert
 * the whole tree to and from interface data objects.
 */
using System.Collections.Generic;

using FentaNex.Sys;

using ME.DataEx;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using I_FirmaShell_Data = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaShell_Data;
using I_FirmaKontaktniOsobaShell_Data = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaKontaktniOsobaShell_Data;

namespace ME.EShop.DataEx
{
  public class FirmaShell
  {
    /// <summary>
    /// Needed after construction by AddKontaktniOsoba and SaveToData.
    /// </summary>
    private Common.IDataManager DataSource { get; }

    public bool IsEmpty
    {
      get
      {
        // Every part must be empty, including each contact; an empty contact list adds nothing to
        // the check.
        if (!firma.IsEmpty) return false;
        if (!subjekt.IsEmpty) return false;
        foreach (FirmaKontaktniOsobaShell fk in arrKontaktniOsobyFirmy)
          if (!fk.IsEmpty) return false;
        return true;
      }
    }

    /// <summary>
    /// Zjistí, zda jsou v podkladových datech, která se zpracovávají, nějaké změny
    /// </summary>
    public bool HasChanged()
    {
      if (firma.HasChanged() || subjekt.HasChanged())
        return true;

      // A differing count means contacts were added or removed since the company's children were
      // read; for example, two stored children and three shells in the list return true even if no
      // field changed.
      if (arrKontaktniOsobyFirmy.Count != firma.Kids_FirmyKontaktniOsoby.Length)
        return true;

      foreach(FirmaKontaktniOsobaShell fk in arrKontaktniOsobyFirmy)
        if (fk.HasChanged()) return true;

      return false;
    }

    #region data

    /// <summary>
    /// Null after the plain constructor, and set by the ID constructors or CreateFromData.
    /// </summary>
    private Firma firma = null;
    public Firma Firma
    {
      get { return firma; }
    }

    private SubjektShell subjekt = null;
    public SubjektShell SubjektShell
    {
      get { return subjekt; }
    }

    /// <summary>
    /// The name and registration fields go to the company record, while the address, bank and
    /// contact fields below go to the subject shell.
    /// </summary>
    public string Nazev
    {
      get { return this.Firma.Nazev; }
      set { this.Firma.Nazev = value; }
    }
    public string Jmeno
    {
      get { return this.Firma.Jmeno; }
      set { this.Firma.Jmeno = value; }
    }
    public string Prijmeni
    {
      get { return this.Firma.Prijmeni; }
      set { this.Firma.Prijmeni = value; }
    }
    public string Ulice
    {
      get { return subjekt.Ulice; }
      set { subjekt.Ulice = value; }
    }
    public string CisloPopisne
    {
      get { return subjekt.CisloPopisne; }
      set { subjekt.CisloPopisne = value; }
    }
    public string Obec
    {
      get { return subjekt.Obec; }
      set { subjekt.Obec = value; }
    }
    public string PSC
    {
      get { return subjekt.PSC; }
      set { subjekt.PSC = value; }
    }
    public string IC
    {
      get { return this.Firma.IC; }
      set { this.Firma.IC = value; }
    }
    public string DIC
    {
      get { return this.Firma.DIC; }
      set { this.Firma.DIC = value; }
    }
    public string ObchodniRejstrik
    {
      get { return this.Firma.ObchodniRejstrik; }
      set { this.Firma.ObchodniRejstrik = value; }
    }

    public string NazevBanky
    {
      get { return subjekt.NazevBanky; }
      set { subjekt.NazevBanky = value; }
    }
    public string PredcisliUctu
    {
      get { return subjekt.PredcisliUctu; }
      set { subjekt.PredcisliUctu = value; }
    }
    public string CisloUctu
    {
      get { return subjekt.CisloUctu; }
      set { subjekt.CisloUctu = value; }
    }
    public string Ucet
    {
      get { return subjekt.Ucet; }
      set { subjekt.Ucet = value; }
    }
    public string KodBanky
    {
      get { return subjekt.KodBanky; }
      set { subjekt.KodBanky = value; }
    }
    public string SWIFT
    {
      get { return subjekt.SWIFT; }
      set { subjekt.SWIFT = value; }
    }
    public string IBAN
    {
      get { return subjekt.IBAN; }
      set { subjekt.IBAN = value; }
    }

    public string Email
    {
      get { return subjekt.Email; }
      set { subjekt.Email = value; }
    }
    public string Telefon
    {
      get { return subjekt.Telefon; }
      set { subjekt.Telefon = value; }
    }
    public string Web
    {
      get { return subjekt.Web; }
      set { subjekt.Web = value; }
    }

    /// <summary>
    /// Vrací pole kontaktních osob Firmy
    /// </summary>
    public FirmaKontaktniOsobaShell[] FirmaKontaktniOsoby
    {
      // Returns a copy, so adding to or clearing the array does not change the shell's contact
      // list; AddKontaktniOsoba is the way to add one.
      get { return arrKontaktniOsobyFirmy.ToArray(); }
    }

    #endregion

    #region grid

    public static ME.DataGridEx.GridFormatter GridFormat
    {
      get
      {
        ME.DataGridEx.GridFormatter formatter = new ME.DataGridEx.GridFormatter();
        formatter.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
        return formatter;
      }
    }

    #endregion

    #region serialization

    public string SerializationNeededReason
    {
      get
      {
        // Gives a fixed text whenever SerializationNeeded is true, not the parts' own reasons.
        if (SerializationNeeded ) return "Is not empty";
        return null;
      }
    }

    public bool SerializationNeeded
    {
      get
      {
        if (firma?.SerializationNeededReason != null) return true;
        if (subjekt?.SerializationNeededReason != null ) return true;
        if (arrKontaktniOsobyFirmy != null) return true;
        return true;
      }
    }


    #endregion


    /// <summary>
    /// Starts as an empty list so that a shell from the plain constructor can be enumerated;
    /// CreateFromData replaces it with the converted list.
    /// </summary>
    private List<FirmaKontaktniOsobaShell> arrKontaktniOsobyFirmy = new List<FirmaKontaktniOsobaShell>();

    #region constructors

    public FirmaShell(Common.IDataManager dataSource)
    {
      this.DataSource = dataSource;
    }

    public FirmaShell(Common.IDataManager dataSource, Firma firma)
      : this(dataSource, firma != null ? firma.ID : 0)
    {
    }

    public FirmaShell(Common.IDataManager dataSource, int nFirmaID)
      : this(dataSource)
    {
      firma = dataSource.SelectByID<Firma>(nFirmaID);
      if (firma == null)
        firma = new Firma(dataSource);

      // The subject shell is built from the company's SubjektID even when the company itself is a
      // new empty record.
      subjekt = new SubjektShell(dataSource, firma.SubjektID);

      // Each stored child is wrapped in its own shell, which reloads it by ID.
      foreach (FirmaKontaktniOsoba fko in firma.Kids_FirmyKontaktniOsoby)
      {
        FirmaKontaktniOsobaShell fkoShell = new FirmaKontaktniOsobaShell(dataSource, fko);
        arrKontaktniOsobyFirmy.Add(fkoShell);
      }
    }

    #endregion

    #region public functions

    public FirmaKontaktniOsobaShell AddKontaktniOsoba()
    {
      // ID 0 gives a shell around new empty records.
      FirmaKontaktniOsobaShell fko = new FirmaKontaktniOsobaShell(DataSource, 0);
      // Links the new contact to the company's ID as it is at this moment; UpdateSmart sets
      // FirmaID again after the company is saved.
      fko.FirmaKontaktniOsoba.FirmaID = firma.ID;

      arrKontaktniOsobyFirmy.Add(fko);
      return fko;
    }

    public void Delete()
    {
      // Only the company record is deleted by this call; the subject shell and the contacts are
      // not touched here.
      firma.Delete();
    }

    public void DeleteSmart()
    {
      firma.DeleteSmart();
    }

    public void UpdateSmart()
    {
      // The subject is saved first so that its ID can be stored in the company's SubjektID.
      subjekt.UpdateSmart();

      firma.SubjektID = subjekt.Subjekt.ID;
      // The company must be saved before the contacts, whose FirmaID is copied from its ID.
      firma.UpdateSmart();

      // Collects the IDs of the contacts saved in this run, keyed by ID; setting an entry through
      // the indexer overwrites a repeated ID rather than throwing.
      System.Collections.SortedList arrUpdateObsolete = new System.Collections.SortedList();

      // kontaktni osoby
      foreach (FirmaKontaktniOsobaShell fko in FirmaKontaktniOsoby)
      {
        fko.FirmaKontaktniOsoba.FirmaID = firma.ID;
        fko.UpdateSmart();

        // The ID is read after UpdateSmart, so a contact saved for the first time is recorded
        // under the ID it has after saving.
        arrUpdateObsolete[fko.FirmaKontaktniOsoba.ID] = true;
      }
      // Any child returned by the company whose ID was not saved above is deleted; with stored
      // children 5 and 7 and shells for 5 and a new contact, child 7 is removed.
      foreach (FirmaKontaktniOsoba oKey in firma.Kids_FirmyKontaktniOsoby)
      {
        if (!arrUpdateObsolete.ContainsKey(oKey.ID)) oKey.DeleteSmart();
      }

    }

    public I_FirmaShell_Data SaveToData()
    {
      // A null company or subject shell is passed as null, and the contact list goes through
      // SaveToList.
      I_FirmaShell_Data data = DataSource.CF.Cms.VisitorStatusServices.NewFirmaShell(
        this.Firma?.SaveToData(),
        this.SubjektShell?.SaveToData(),
        FirmaKontaktniOsobaShell.SaveToList(arrKontaktniOsobyFirmy, DataSource));

      return data;
    }

    public static FirmaShell CreateFromData(I_FirmaShell_Data src, Common.IDataManager dataSource)
    {
      // A null source gives null rather than an empty shell.
      if (src == null)
        return null;

      // The initializer replaces the fields left by the plain constructor, including the empty
      // contact list, with the converted parts.
      FirmaShell oResult = new FirmaShell(dataSource)
      {
        firma = Firma.CreateFromData(src.Firma, dataSource),
        subjekt = SubjektShell.CreateFromData(src.SubjektShell, dataSource),
        arrKontaktniOsobyFirmy = FirmaKontaktniOsobaShell.CreateListFromData(src.ArrKontaktniOsobyFirmy, dataSource),
      };

      return oResult;
    }


    #endregion

  }
}
