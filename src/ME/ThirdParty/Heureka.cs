/*
 * Opens a Heureka search for the trimmed product name, passed as the h[fraze] URL parameter.
 */
using System;

namespace	ME.ThirdParty
   {
   public class Heureka 
      {
      public static void ShowProdukt(String strNazev)
         {
         FentaNex.IO.UrlBuilder builder = new FentaNex.IO.UrlBuilder("http://www.heureka.cz/");
         builder.AddParam("h[fraze]", strNazev.Trim());
         Ut.Misc.ShowInExplorer(builder.URL);
         }
   }
}
