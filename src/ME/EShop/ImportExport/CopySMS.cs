/*
 * Copies the SMS records of one data manager into another, one record type after another, reusing
 * a matching target record where the lookup finds one and otherwise duplicating the source record
 * into the target. A single remap shared across all types pairs each source ID with the target ID
 * it ended up as.
 */
using System;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.EShopCore.ImportExport;

namespace ME.EShop.ImportExport
{
  public class CopySMS
  {
    public static void CopySMSDataTo(IDataManager src, IDataManager tgt)
    {
      ClassIDRemap remap = new ClassIDRemap();

      Copy<SmsTyp>(src, tgt, remap, a => SmsTyp.FindByEnum(a.Enum, tgt));
      Copy<SmsOkruh>(src, tgt, remap, a => SmsOkruh.FindByNazev(a.Nazev, tgt));
      Copy<SmsZakaznik>(src, tgt, remap, a => SmsZakaznik.FindByTelefon(a.Telefon, tgt));
      Copy<SmsNastaveni>(src, tgt, remap, a => SmsNastaveni.FindNastaveni(tgt));
      Copy<SmsZakaznikOkruh>(src, tgt, remap, a => SmsZakaznikOkruh.FindByExternal(a, tgt));
      Copy<SmsMessageSent>(src, tgt, remap, a => SmsMessageSent.FindByExternal(a, tgt));
      Copy<SmsMessageUserSent>(src, tgt, remap, a => SmsMessageUserSent.FindByExternal(a, tgt));

    }

    private static void Copy<T>(IDataManager srcData, IDataManager tgtData, ClassIDRemap remap,
                                               Func<T, T> FunFindTgt)
       where T : BaseDataObjectEx<T>
    {
      foreach (T srcObject in srcData.SelectAll<T>())
      {
        T tgt = FunFindTgt(srcObject);
        // A null from the lookup means the target has no match, so the source object is duplicated
        // into the target and saved there.
        if (tgt == null)
        {
          tgt = srcObject.Duplicate(tgtData);
          tgt.UpdateSmart();
        }
        // Added for matched and new objects alike, so every source object of type T gets an entry.
        remap.Add(typeof(T), srcObject.ID, tgt.ID);
      }
    }


  }
}
