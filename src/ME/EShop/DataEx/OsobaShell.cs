/*
 * Combines a person record with the subject shell that carries the person's contact, address, note
 * and bank connection, and exposes them as one flat set of properties. Both loading constructors
 * end with a person record that is not null and a subject shell built from that person's
 * SubjektID. Saving goes subject first, with UpdateSmartEx, and then the person, whose SubjektID
 * takes the saved subject's ID. Emptiness, change detection and the serialization reason combine
 * the two parts. SaveToData and CreateFromData convert the pair to and from an interface data
 * object.
 */
using System;

using FentaNex.Sys;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using I_FirmaKontaktniOsobaShell_Data = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaKontaktniOsobaShell_Data;
using I_OsobaShell_Data = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_OsobaShell_Data;


namespace ME.EShop.DataEx
{
  public class OsobaShell
  { 
    /// <summary>
    /// Public here, unlike in the other shells; SaveToData reaches the service factory through it.
    /// </summary>
    public Common.IDataManager DataSource { get; }
 
    public bool IsEmpty
    {
      get
      {
        // Empty only if both the person and the whole subject shell are empty.
        if (!osoba.IsEmpty) return false;
        if (!subjektShell.IsEmpty) return false;
        return true;
      }
    }

    /// <summary>
    /// Zjistí, zda jsou v podkladových datech, která se zpracovávají, nějaké změny
    /// </summary>
    public bool HasChanged()
    {
      // The subject shell is checked only when the person reports no change.
      return osoba.HasChanged() ||
             subjektShell.HasChanged();
    }


    #region data

    Osoba osoba = null;
    public Osoba Osoba
    {
      get { return osoba; }
    }

    SubjektShell subjektShell = null;
    public SubjektShell SubjektShell
    {
      get { return subjektShell; }
    }

    /// <summary>
    /// The contact, address and bank connection are all reached through the subject shell, so these
    /// need subjektShell to be set, as it is after the loading constructors.
    /// </summary>
    public Kontakt Kontakt
    {
      get { return subjektShell.Kontakt; }
    }

    public Adresa Adresa
    {
      get
      {
        return subjektShell.Adresa;
      }
    }

    public BankovniSpojeni BankovniSpojeni
    {
      get
      {
        // Goes two levels down, through the subject shell's bank connection shell.
        return subjektShell.BankovniSpojeniShell.BankovniSpojeni;
      }
    }

    public string Jmeno
    {
      get { return osoba.Jmeno; }
      set { osoba.Jmeno = value; }
    }
    public string Prijmeni
    {
      get { return osoba.Prijmeni; }
      set { osoba.Prijmeni = value; }
    }
    public string Osloveni
    {
      get { return osoba.Osloveni; }
      set { osoba.Osloveni = value; }
    }
    public DateTime DatumNarozeni
    {
      get { return osoba.DatumNarozeni; }
      set { osoba.DatumNarozeni = value; }
    }
    public string CisloCestovnihoDokladu
    {
      get { return osoba.CisloCestovnihoDokladu; }
      set { osoba.CisloCestovnihoDokladu = value; }
    }

    public string Telefon
    {
      // Telefon, Mobil and Email map to the first of the contact's numbered fields, and the
      // numbered variants map to the matching later fields.
      get { return subjektShell.Kontakt.Telefon1; }
      set { subjektShell.Kontakt.Telefon1 = value; }
    }
    public string Telefon2
    {
      get { return subjektShell.Kontakt.Telefon2; }
      set { subjektShell.Kontakt.Telefon2 = value; }
    }
    public string Telefon3
    {
      get { return subjektShell.Kontakt.Telefon3; }
      set { subjektShell.Kontakt.Telefon3 = value; }
    }

    public string Mobil
    {
      get { return subjektShell.Kontakt.Mobil1; }
      set { subjektShell.Kontakt.Mobil1 = value; }
    }

    public string Mobil2
    {
      get { return subjektShell.Kontakt.Mobil2; }
      set { subjektShell.Kontakt.Mobil2 = value; }
    }

    public string Fax
    {
      get { return subjektShell.Kontakt.Fax; }
      set { subjektShell.Kontakt.Fax = value; }
    }
    public string Email
    {
      get { return subjektShell.Kontakt.Email1; }
      set { subjektShell.Kontakt.Email1 = value; }
    }

    public string Email2
    {
      get { return subjektShell.Kontakt.Email2; }
      set { subjektShell.Kontakt.Email2 = value; }
    }

    public string Poznamka
    {
      // The note is kept on the subject record, not on the person.
      get { return subjektShell.Subjekt.Poznamka; }
      set { subjektShell.Subjekt.Poznamka = value; }
    }

    public string Ulice
    {
      get { return subjektShell.Adresa.Ulice; }
      set { subjektShell.Adresa.Ulice = value; }
    }
    public string Obec
    {
      get { return subjektShell.Adresa.Obec; }
      set { subjektShell.Adresa.Obec = value; }
    }
    public string CisloPopisne
    {
      get { return subjektShell.Adresa.CisloPopisne; }
      set { subjektShell.Adresa.CisloPopisne = value; }
    }
    public string PSC
    {
      get { return subjektShell.Adresa.PSC; }
      set { subjektShell.Adresa.PSC = value; }
    }

    public Country Country
    {
      get { return subjektShell.Adresa.Country; }
      set { subjektShell.Adresa.Country = value; }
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
        string sReason;
        // The person's reason wins; the subject shell's reason is used only when the person gives
        // none that IsNotEmpty accepts, and null means neither part gave one.
        sReason = osoba?.SerializationNeededReason;
        if (sReason.IsNotEmpty()) return sReason;
        sReason = subjektShell?.SerializationNeededReason;
        if (sReason.IsNotEmpty()) return sReason;
        return null;
      }
    }

    #endregion

    #region constructoŕs

    public OsobaShell( Common.IDataManager dataSource)
    {
      // Leaves osoba and subjektShell null until a loading constructor or CreateFromData sets
      // them.
      DataSource = dataSource;
    }

    public OsobaShell(Common.IDataManager dataSource, Osoba osoba)
      : this(dataSource)
    {
      // The passed record is used directly rather than reloaded, and null gives a new empty
      // person.
      this.osoba = osoba ?? new Osoba(dataSource);

      this.subjektShell = new SubjektShell(dataSource, this.osoba.SubjektID);
    }

    /// <summary>
    /// Konstruktor nacte podkladova data podle nOsobaID.
    /// Pokud je nOsobaID 0 nebo data neexistuji, vytvori kvalitni prazdny objekt = kompletni 
    /// objekt s prazdnymi daty.
    /// </summary>
    /// <param name="dataSource"></param>
    /// <param name="nOsobaID"></param>
    public OsobaShell(Common.IDataManager dataSource, int nOsobaID)
      : this(dataSource)
    {
      // A record that is not found falls back to a new empty person, so osoba is not null
      // afterwards.
      this.osoba = dataSource.SelectByID<Osoba>(nOsobaID);
      if (osoba == null)
        osoba = new Osoba(dataSource);

      // Built from the person's SubjektID, which for a new empty person is whatever that new
      // record holds.
      this.subjektShell = new SubjektShell(dataSource, osoba.SubjektID);
    }

    #endregion

    #region public functions


    public void UpdateSmart()
    {
      // The subject is saved first so that its ID can be copied into the person's SubjektID.
      subjektShell.UpdateSmartEx();

      osoba.SubjektID = subjektShell.Subjekt.ID;
      osoba.UpdateSmart();
    }

    #endregion


    public I_OsobaShell_Data SaveToData()
    {
      // A null part is passed on as null.
      I_OsobaShell_Data data = DataSource.CF.Cms.VisitorStatusServices.NewOsobaShell(
                this.Osoba?.SaveToData(),
                this.SubjektShell?.SaveToData());

      return data;
    }

    /// <summary>
    /// Vrací instanci OsobaShell. Pokud je src null, vraci null.
    /// </summary>
    /// <param name="src">Podkladová data</param>
    /// <param name="dataSource">Data ze kterych se budou titéž data číst při operacích UPDATE dst (pokud nebudou nastaveny jinak)</param>
    /// <returns></returns>
    public static OsobaShell CreateFromData(I_OsobaShell_Data src, Common.IDataManager dataSource)
    {
      if (src == null)
        return null;

      // The converted parts replace the null fields left by the plain constructor, and a null
      // result from a converter is kept as null.
      return new OsobaShell(dataSource)
      {
        osoba = Osoba.CreateFromData(src.Osoba, dataSource),
        subjektShell = SubjektShell.CreateFromData(src.SubjektShell, dataSource)
      };
    }

  }

}
