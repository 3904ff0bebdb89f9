/*
 * Copies a product's imported property values onto it. Entries flagged DoNotUseThis are skipped,
 * and the rest are grouped by property name. A property is then written only when its new value
 * differs from the one the product already holds. When a property has several values, a non-string
 * property keeps only the first array element, while a string property gets its distinct values
 * joined with a comma and a space.
 */
using System.Linq;
using System.Web;
using FentaNex.FileFormat.Html;
using ME.EShop.Common;
using ME.EShop.DataEx;
using FentaNex;
using FentaNex.Collections.Generic;
using FentaNex.Sys;

namespace FentaNex.BO
{
    public class InfoHodnotaManager_Import : InfoHodnotaManager
    {
        public InfoHodnotaManager_Import(IDataManager dataSource) : base(dataSource) { }

        public void ImportInfoHodnoty(IProduktImport produktImport, ProduktCombo produktCombo)
        {
            var multi = new MultiDictionary<string, object>();
            var dictVlastnost = new SafeDictionary<string, Vlastnost>();
            // A null value list returns before anything is read or written, so the product stays
            // as it was.
            if (produktImport.InfoHodnoty == null) return;
            foreach (var infoHodnota in produktImport.InfoHodnoty.Where(a => !a.DoNotUseThis))
            {
                var vlastnostNazev = infoHodnota.Vlastnost.Nazev;
                var value = infoHodnota.Value;
                multi.Add(vlastnostNazev, value);
                // The property object is kept by name so the second loop can get the Vlastnost
                // back from a grouped key.
                dictVlastnost.Add(vlastnostNazev, infoHodnota.Vlastnost);
            }

            var safeDictValues = multi.ToSafeDictionaryValuesToArrays();
            foreach (var keyvalue in safeDictValues)
            {
                var vlastnostNazev = keyvalue.Key;
                var arrValues = keyvalue.Value;
                var vlastnost = dictVlastnost[vlastnostNazev];
                // A string property with values "red" and "red" has one distinct value and stores
                // "red". With "red" and "blue" it goes to the else branch and stores both, joined
                // by ", ". A numeric property with values 5 and 7 keeps only arrValues[0].
                if ((arrValues.Length == 1) || (!vlastnost.JeStringova))
                {
                    var current = produktCombo.GetInfoHodnota(vlastnost);
                    var newValue = arrValues[0];
                    // The static Equals handles null on either side, and the check skips a write
                    // when the value has not changed.
                    if (!Equals(newValue, current)) produktCombo.SetInfoHodnota(vlastnost, newValue);
                }
                else
                {
                    var strAll = arrValues.Select(a => a as string).Distinct().JoinStrings(", ");
                    // A current value that is not a string becomes null here, so it always counts
                    // as different and gets overwritten.
                    var strCurrent = produktCombo.GetInfoHodnota(vlastnost) as string;
                    if (!Equals(strAll, strCurrent)) produktCombo.SetInfoHodnota(vlastnost, strAll);
                }
            }
        }
    }
}
