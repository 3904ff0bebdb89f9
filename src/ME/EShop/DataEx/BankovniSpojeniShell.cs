/*
 * Bundles a bank connection record with its address so callers handle them as one unit, reading
 * and writing the bank fields through pass-through properties. The data-source constructor creates
 * two empty parts, and the ID constructor chains to it and then swaps in loaded records, falling
 * back to empty ones. CreateFromData likewise swaps in converted parts, using empty ones when a
 * conversion gives null. Saving follows the foreign key: the address is stored first and its ID is
 * copied into the bank connection's AdresaID before the bank connection is stored. SaveToData and
 * CreateFromData convert the pair to and from the interface data object built by the data source's
 * service factory.
 */
using FentaNex.Sys;

using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using I_BankovniSpojeniShell_Data = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_BankovniSpojeniShell_Data;

namespace ME.EShop.DataEx
{
  /// <summary>
  /// Obaluje objekty BankovniSpojeni a Adresa do jednoho balíku.
  /// </summary>
  public class BankovniSpojeniShell
  {
    /// <summary>
    /// Kept after construction so that SaveToData can reach the service factory through it.
    /// </summary>
    private Common.IDataManager DataSource { get; }

    /// <summary>
    /// Zjistí, zda jsou v podkladových datech, která se zpracovávají, nějaké změny
    /// </summary>
    public bool HasChanged()
    {
      // True as soon as either part reports a change; the address is not checked when the bank
      // connection already reports one.
      return bankovniSpojeni.HasChanged() ||
             adresa.HasChanged();
    }

    /// <summary>
    /// Zjistí, zda je shell prázdný.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        // Both parts must be empty, so a filled address alone makes the shell non-empty.
        return
          bankovniSpojeni.IsEmpty &&
          adresa.IsEmpty;
      }
    }

    #region data

    /// <summary>
    /// Not null after any constructor, because a missing record is replaced by a new empty one.
    /// </summary>
    private BankovniSpojeni bankovniSpojeni = null;
    public BankovniSpojeni BankovniSpojeni
    {
      get { return bankovniSpojeni; }
    }

    /// <summary>
    /// The bank fields below read and write straight through to the wrapped record, so edits made
    /// here are seen by HasChanged and stored by UpdateSmart.
    /// </summary>
    public string NazevBanky
    {
      get { return bankovniSpojeni.NazevBanky; }
      set { bankovniSpojeni.NazevBanky = value; }
    }

    public string Ucet
    {
      get { return bankovniSpojeni.Ucet; }
      set { bankovniSpojeni.Ucet = value; }
    }

    public string CisloUctu
    {
      get { return bankovniSpojeni.CisloUctu; }
      set { bankovniSpojeni.CisloUctu = value; }
    }
    public string PredcisliUctu
    {
      get { return bankovniSpojeni.PredcisliUctu; }
      set { bankovniSpojeni.PredcisliUctu = value; }
    }
    public string KodBanky
    {
      get { return bankovniSpojeni.KodBanky; }
      set { bankovniSpojeni.KodBanky = value; }
    }
    public string SWIFT
    {
      get { return bankovniSpojeni.SWIFT; }
      set { bankovniSpojeni.SWIFT = value; }
    }
    public string IBAN
    {
      get { return bankovniSpojeni.IBAN; }
      set { bankovniSpojeni.IBAN = value; }
    }

    Adresa adresa = null;
    public Adresa Adresa
    {
      get { return adresa; }
    }

    #endregion

    #region grid

    /// <summary>
    /// Builds a new formatter on every read, with one text column 150 wide that is bound to Nazev
    /// and headed Název.
    /// </summary>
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
        // The bank connection's reason comes first, and the address's reason is used only when the
        // first one is not accepted by IsNotEmpty; null means neither part gave a reason.
        string sReason;
        sReason = bankovniSpojeni?.SerializationNeededReason;
        if (sReason.IsNotEmpty()) return sReason;
        sReason = adresa?.SerializationNeededReason;
        if (sReason.IsNotEmpty()) return sReason;
        return null;
      }
    }

    #endregion

    #region constructors

    public BankovniSpojeniShell(Common.IDataManager dataSource)
    {
      this.DataSource = dataSource;
      // Both parts start as new empty records, so the shell is usable before anything is loaded.
      bankovniSpojeni = new BankovniSpojeni(dataSource);
      adresa = new Adresa(dataSource);
    }

    /// <summary>
    /// Only the ID of bs is used, because the record is reloaded through the ID constructor; a null
    /// bs maps to ID 0.
    /// </summary>
    public BankovniSpojeniShell(Common.IDataManager dataSource, BankovniSpojeni bs)
      : this(dataSource, bs != null ? bs.ID : 0)
    {
    }

    /// <summary>
    /// Konstruktor nacte podkladova data podle nBankovniSpojeniID.
    /// Pokud je nBankovniSpojeniID 0 nebo data neexistuji, vytvori kvalitni prazdny objekt = kompletni 
    /// objekt s prazdnymi daty.
    /// </summary>
    /// <param name="dataSource"></param>
    /// <param name="nBankovniSpojeniID"></param>
    public BankovniSpojeniShell(Common.IDataManager dataSource, int nBankovniSpojeniID)
      : this(dataSource)
    {
      // Replaces the empty part made by the chained constructor; a record that is not found falls
      // back to a new empty one.
      bankovniSpojeni = dataSource.SelectByID<BankovniSpojeni>(nBankovniSpojeniID);
      if (bankovniSpojeni == null)
        bankovniSpojeni = new BankovniSpojeni(dataSource);

      // The address is looked up by the bank connection's AdresaID, and a new empty address is
      // used when nothing is found.
      adresa = dataSource.SelectByID<Adresa>(bankovniSpojeni.AdresaID);
      if (adresa == null)
        adresa = new Adresa(dataSource);
    }

    #endregion

    #region public functions

    public void UpdateSmart()
    {
      // The address goes first because its ID must be copied into AdresaID before the bank
      // connection is stored.
      adresa.UpdateSmart();
      bankovniSpojeni.AdresaID = adresa.ID;
      bankovniSpojeni.UpdateSmart();
    }

    public void UpdateSmartEx()
    {
      // Same order as UpdateSmart; only the address uses UpdateSmartEx, while the bank connection
      // still uses UpdateSmart.
      adresa.UpdateSmartEx();
      bankovniSpojeni.AdresaID = adresa.ID;
      bankovniSpojeni.UpdateSmart();
    }

    public void DeleteSmart()
    {
      // Removes the address before the bank connection.
      adresa.DeleteSmart();
      bankovniSpojeni.DeleteSmart();
    }

    #endregion

    #region static functions

    #region data

    internal I_BankovniSpojeniShell_Data SaveToData()
    {
      // The null-conditional calls pass a missing part on as null.
      I_BankovniSpojeniShell_Data data = DataSource.CF.Cms.VisitorStatusServices.NewBankovniSpojeniShell(
                this.BankovniSpojeni?.SaveToData(),
                this.Adresa?.SaveToData());
      return data;
    }

    public static BankovniSpojeniShell CreateFromData(I_BankovniSpojeniShell_Data src, Common.IDataManager dataSource)
    {
      // A null source gives a null shell, not an empty one.
      if (src == null)
        return null;
      // The base constructor creates empty parts first, then the initializer replaces them with
      // the converted data, or with empty parts if the source parts are null.
      BankovniSpojeniShell oResult = new BankovniSpojeniShell(dataSource)
      {
        bankovniSpojeni = BankovniSpojeni.CreateFromData(src.BankovniSpojeni, dataSource) ?? new BankovniSpojeni(dataSource),
        adresa = Adresa.CreateFromData(src.Adresa, dataSource) ?? new Adresa(dataSource)
      };
      return oResult;
    }

    #endregion

    #endregion

  }
}
