/*
 * Keeps a fixed table that pairs six entity types with a tag value and an ID attribute name, and
 * writes that pair as HTML attributes into a TextBuilder so the markup records which object it
 * came from. WriteIdent looks an object up by its exact runtime type and then writes both
 * attributes. FindByTag does the reverse lookup, from a tag value back to its entry.
 */
using System;
using System.Linq;
using FentaNex.Sys;
using FentaNex.Text;
using FentaNex.FileFormat.Html;

namespace ME.EShop.DataEx
{
   public class ElementObjectTag
   {
      static ElementObjectTag[] ArrData { get; } = new ElementObjectTag[]
      {
         new ElementObjectTag{ Typ=typeof(Produkt), TagType="Produkt" , IDName="MExProduktID"},
         new ElementObjectTag{ Typ=typeof(Kategorie), TagType="Kategorie" , IDName="MExKategorieID"},
         new ElementObjectTag{ Typ=typeof(ClanekSkupina), TagType="ClanekSkupina" , IDName="MExClanekSkupinaID"},
         new ElementObjectTag{ Typ=typeof(Clanek), TagType="Clanek" , IDName="MExClanekID"},
         new ElementObjectTag{ Typ=typeof(Menu), TagType="Menu" , IDName="MExMenuID"},
         new ElementObjectTag{ Typ=typeof(MenuItem), TagType="MenuItem" , IDName="MExMenuItemID"},
      };
      public Type Typ { get; private set; }
      /// <summary>
      /// The attribute name is the same for every entry; only its value, TagType, differs between
      /// types.
      /// </summary>
      public string TagTypeName { get => "MExTagType"; }
      public string TagType { get; private set; }
      public string IDName { get; private set; }

      public ElementObjectTag() { }

      /// <summary>
      /// Matches by exact Type equality, so a subclass of a listed type finds no entry and gets
      /// null.
      /// </summary>
      public static ElementObjectTag FindByType(Type typ) => ArrData.FirstOrDefault(a => a.Typ == typ);
      public static ElementObjectTag FindByTag(string strTagType) => ArrData.FirstOrDefault(a => a.TagType == strTagType);

      public static void WriteIdent(IHasID obj, TextBuilder sb)
      {
         if (obj == null)
            throw new ArgumentNullException();

         var ret = FindByType(obj.GetType());
         // A type that is missing from the table writes nothing and raises no error.
         ret?.WriteIdentInternal(obj, sb);
      }

      void WriteIdentInternal(IHasID obj, TextBuilder sb)
      {
         sb.HtmlAttrNN(TagTypeName, TagType);
         sb.HtmlAttrAlways(IDName, obj.ID);
      }
   }
}
