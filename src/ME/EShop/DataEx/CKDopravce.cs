/*
 * Adds display, lookup and delete behaviour to the carrier object. Name, town and postal code come
 * from the linked Firma, and the grid layout shows those three columns. Deleting a carrier also
 * deletes its linked Firma.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Collections;

using FentaNex;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;

using ME.EShop.Data;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.DataGridEx;

namespace ME.EShop.DataEx
{
  public partial class CKDopravce : BaseDataObjectEx<CKDopravce>
  {
    /// <summary>
    /// These properties go through Firma, so every read does a lookup by FirmaID.
    /// </summary>
    public string Nazev{get{return this.Firma.Nazev;}}
    public override string NazevDoComba{get{return Nazev;}}
    public string Obec{get{return this.Firma.Obec;}}
    public string PSC{get{return this.Firma.PSC;}}
    /// <summary>
    /// Scans all carriers and compares Nazev exactly. It returns null when none match and throws
    /// when two or more carriers share the name.
    /// </summary>
    public static CKDopravce FindOneByNazev(string strNazev, IDataManager dataSource)
    {
      ArrayList arrFound = new ArrayList();        
      foreach(CKDopravce dopravce in dataSource.SelectAll<CKDopravce>())      
        if (dopravce.Nazev == strNazev) arrFound.Add(dopravce);      
      
      if (arrFound.Count > 1) throw new Exception("Chyba: více dopravců má stejný název: " + strNazev);
      if (arrFound.Count == 1) return arrFound[0] as CKDopravce;
      return null;
    }
    public static GridFormatter GridFormat
    {
      get
      {        
        GridFormatter gf = new GridFormatter();
        gf.AddColumnFormatter("Nazev", "Název", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
        gf.AddColumnFormatter("Obec", "Město", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
        gf.AddColumnFormatter("PSC", "PSČ", typeof(System.Windows.Forms.DataGridTextBoxColumn), 150);
        return gf;
      }
    }
    public CKDopravce(IDataManager dataSource): base(dataSource)
    {
    }
    public override void Delete()
    {
      // Firma is read before DeleteRaw, so the linked company can still be deleted afterwards. If
      // there is no Firma, that step is skipped.
      Firma firma = this.Firma;
      DataSource.DeleteRaw(this);
      if (firma != null) firma.Delete();
    }
  }
}
