/*
 * Pairs a company contact-person link record with the person shell it points to, so that both are
 * loaded, checked and saved together. The ID constructor loads the link record and builds the
 * person shell from its OsobaID. The plain data-source constructor sets no parts, so members that
 * read them need a shell from the ID constructors or from CreateFromData. UpdateSmart saves the
 * person first and copies its ID into the link's OsobaID. Static helpers convert single shells and
 * whole lists to and from the interface data objects used by the visitor status services.
 */
using System;
using System.Collections.Generic;

using FentaNex.Sys;
using ME.DataEx;
using Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types;
using I_FirmaKontaktniOsobaShell_Data = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_FirmaKontaktniOsobaShell_Data;
using I_OsobaShell_Data = Alvivel.Interfaces.Cms.VisitorStatus.TravelAgency.Types.I_OsobaShell_Data;

namespace ME.EShop.DataEx
{
  [Serializable]
  public class FirmaKontaktniOsobaShell
  {
    /// <summary>
    /// Used by SaveToData to reach the service factory.
    /// </summary>
    private Common.IDataManager DataSource { get; }


    /// <summary>
    /// Zjisti, zda je fkoshell celkove prazdny.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        // Empty only when both the person shell and the link record are empty.
        if (!osobaShell.IsEmpty) return false;
        if (!fko.IsEmpty) return false;
        return true;
      }
    }

    /// <summary>
    /// Zjistí, zda jsou v podkladových datech, která se zpracovávají, nějaké změny
    /// </summary>
    public bool HasChanged()
    {
      // Short-circuits, so the link record is checked only when the person shell reports no
      // change.
      return osobaShell.HasChanged() ||
             fko.HasChanged();
    }

    #region data

    private OsobaShell osobaShell = null;
    public OsobaShell OsobaShell
    {
      get { return osobaShell; }
    }

    /// <summary>
    /// A shortcut into the person shell, which needs osobaShell to be set.
    /// </summary>
    public Osoba Osoba
    {
      get { return osobaShell.Osoba; }
    }

    private FirmaKontaktniOsoba fko = null;
    public FirmaKontaktniOsoba FirmaKontaktniOsoba
    {
      get { return fko; }
    }

    #endregion

    #region grid

    public static ME.DataGridEx.GridFormatter GridFormat
    {
      get
      {
        return new ME.DataGridEx.GridFormatter();
      }
    }


    #endregion

    #region serialization

    public string SerializationNeededReason
    {
      get
      {
        // Gives a fixed text rather than the parts' own reasons, and null when SerializationNeeded
        // is false.
        if (SerializationNeeded) return ": !IsEmpty";
        return null;
      }
    }

    public bool SerializationNeeded
    {
      get
      {
        // A part that is null counts as giving no reason, so it cannot by itself make
        // serialization needed.
        if (osobaShell?.SerializationNeededReason != null) return true;
        if (fko?.SerializationNeededReason != null) return true;
        return false;
      }
    }
    #endregion

    #region public functions

    public void UpdateSmart()
    {
      // The person is saved first so that its ID, read afterwards through Osoba, can be written
      // into the link record's OsobaID.
      osobaShell.UpdateSmart();

      fko.OsobaID = osobaShell.Osoba.ID;
      fko.UpdateSmart();
    }

    #endregion

    #region constructors

    public FirmaKontaktniOsobaShell(Common.IDataManager dataSource)
    {
      // Leaves osobaShell and fko null; CreateFromData fills them in.
      this.DataSource = dataSource;
    }

    /// <summary>
    /// Only the ID of fko is used and the record is reloaded, so a null fko becomes ID 0.
    /// </summary>
    public FirmaKontaktniOsobaShell(Common.IDataManager dataSource, FirmaKontaktniOsoba fko)
      : this(dataSource, fko != null ? fko.ID : 0)
    {
    }

    public FirmaKontaktniOsobaShell(Common.IDataManager dataSource, int nFkoID)
      : this(dataSource)
    {

      fko = dataSource.SelectByID<FirmaKontaktniOsoba>(nFkoID);
      if (fko == null)
        fko = new FirmaKontaktniOsoba(dataSource);

      // The person shell is built from the link's OsobaID, and its ID constructor falls back to an
      // empty person when none is found.
      osobaShell = new OsobaShell(dataSource, fko.OsobaID);
    }

    #endregion

    public I_FirmaKontaktniOsobaShell_Data SaveToData()
    {
      I_FirmaKontaktniOsobaShell_Data data = DataSource.CF.Cms.VisitorStatusServices.NewFirmaKontaktniOsobaShell(
                this.OsobaShell.SaveToData(),
                fko.SaveToData() );

      return data;
    }

    public static List<I_FirmaKontaktniOsobaShell_Data> SaveToList(IEnumerable<FirmaKontaktniOsobaShell> arrSrc, Common.IDataManager dataSource)
    {
      // Null input gives null; otherwise the result holds one data object per shell, in
      // enumeration order.
      if (arrSrc == null)
          return null;

      List<I_FirmaKontaktniOsobaShell_Data> oDataList = new List<I_FirmaKontaktniOsobaShell_Data>();

      foreach (FirmaKontaktniOsobaShell src in arrSrc)
      {
        I_FirmaKontaktniOsobaShell_Data data = src.SaveToData();
        oDataList.Add(data);
      }

      return oDataList;

    }


    /// <summary>
    /// Vrací instanci FirmaKontaktniOsobaShell. Pokud je src null, vraci null.
    /// </summary>
    /// <param name="src">muze byt null</param>
    /// <param name="dataSource"></param>
    /// <returns></returns>
    public static FirmaKontaktniOsobaShell CreateFromData(I_FirmaKontaktniOsobaShell_Data src, Common.IDataManager dataSource)
    {
      if (src == null)
        return null;

      // Unlike the ID constructor, this keeps a null part as null when a converter returns null.
      FirmaKontaktniOsobaShell oResult = new FirmaKontaktniOsobaShell(dataSource)
      {
        osobaShell = OsobaShell.CreateFromData(src.OsobaShell, dataSource),
        fko = FirmaKontaktniOsoba.CreateFromData(src.Fko, dataSource)
      };
      return oResult;
    }

    public static List<FirmaKontaktniOsobaShell> CreateListFromData(IEnumerable<I_FirmaKontaktniOsobaShell_Data> arrSrc, Common.IDataManager dataSource)
    {
      // A null source list gives null, and null items become null entries because CreateFromData
      // maps null to null.
      if (arrSrc == null)
        return null;

      List<FirmaKontaktniOsobaShell> oResultList = new List<FirmaKontaktniOsobaShell>();

      foreach ( I_FirmaKontaktniOsobaShell_Data  src in arrSrc)
      {
        FirmaKontaktniOsobaShell dst = CreateFromData(src, dataSource);
        oResultList.Add(dst);
      }

      return oResultList;
    }
  }
}
