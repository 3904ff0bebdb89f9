/*
 * Maps TypEngine values to display names and domains, maps domain text back to a value, and tells
 * whether a value is one of the Google variants.
 */
using System;

namespace ME.Engines
{
    public class TypEngineHlp
    {
        /// <summary>
        /// Each of the twelve listed values has a name; any other value falls through the switch
        /// and throws.
        /// </summary>
        public static String GetString(TypEngine eTyp)
        {
            switch (eTyp)
            {
                case TypEngine.Seznam: return "Seznam";
                case TypEngine.GoogleCZ: return "Google CZ";
                case TypEngine.GoogleCOM: return "Google COM";
                case TypEngine.GoogleDE: return "Google DE";
                case TypEngine.GoogleSK: return "Google SK";
                case TypEngine.GoogleHU: return "Google HU";
                case TypEngine.GoogleAT: return "Google AT";
                case TypEngine.GoogleCO_UK: return "Google CO UK";
                case TypEngine.GoogleRU: return "Google RU";
                case TypEngine.GoogleIT: return "Google IT";
                case TypEngine.Morfeo: return "Morfeo";
                case TypEngine.Jyxo: return "Jyxo";
            }
            throw new Exception("Nezimplementováno - TypEngineHlp.GetString() - " + eTyp.ToString());
        }

        /// <summary>
        /// Covers the same twelve values as GetString and returns each engine's domain; any other
        /// value throws.
        /// </summary>
        public static String GetDomain2(TypEngine eTyp)
        {
            switch (eTyp)
            {
                case TypEngine.Seznam: return "seznam.cz";
                case TypEngine.GoogleCZ: return "google.cz";
                case TypEngine.GoogleCOM: return "google.com";
                case TypEngine.GoogleDE: return "google.de";
                case TypEngine.GoogleSK: return "google.sk";
                case TypEngine.GoogleHU: return "google.hu";
                case TypEngine.GoogleAT: return "google.at";
                case TypEngine.GoogleCO_UK: return "google.co.uk";
                case TypEngine.GoogleRU: return "google.ru";
                case TypEngine.GoogleIT: return "google.it";
                case TypEngine.Morfeo: return "morfeo.cz";
                case TypEngine.Jyxo: return "jyxo.cz";
            }
            throw new Exception("Nezimplementováno - TypEngineHlp.GetString() - " + eTyp.ToString());
        }


        public static TypEngine GetTypFromDomain(String strEngineDomain)
        {
            TypEngine eTyp;
            // Lower-casing makes the match case-insensitive, and a null argument throws here. The
            // accepted inputs are the nine Google domains, bare "morfeo", and "seznam" or
            // "seznam.cz". So "google.cz" gives GoogleCZ, while "morfeo.cz" or "jyxo.cz" reach the
            // default branch and throw.
            switch (strEngineDomain.ToLower())
            {
                case "google.com": eTyp = TypEngine.GoogleCOM; break;
                case "google.de": eTyp = TypEngine.GoogleDE; break;
                case "google.cz": eTyp = TypEngine.GoogleCZ; break;
                case "google.sk": eTyp = TypEngine.GoogleSK; break;
                case "google.hu": eTyp = TypEngine.GoogleHU; break;
                case "google.at": eTyp = TypEngine.GoogleAT; break;
                case "google.co.uk": eTyp = TypEngine.GoogleCO_UK; break;
                case "google.ru": eTyp = TypEngine.GoogleRU; break;
                case "google.it": eTyp = TypEngine.GoogleIT; break;
                case "morfeo": eTyp = TypEngine.Morfeo; break;
                case "seznam": eTyp = TypEngine.Seznam; break;
                case "seznam.cz": eTyp = TypEngine.Seznam; break;

                default: throw new Exception("Nezimplementováno - TypEngineHlp.GetTypFromDomain() - " + strEngineDomain);
            }
            return eTyp;
        }

        /// <summary>
        /// The nine Google values give true. Every other value, including values not listed
        /// anywhere here, gives false instead of throwing.
        /// </summary>
        public static Boolean JeToGoogle(TypEngine eTypEngine)
        {
            switch (eTypEngine)
            {
                case TypEngine.GoogleCOM:
                case TypEngine.GoogleDE:
                case TypEngine.GoogleCZ:
                case TypEngine.GoogleSK:
                case TypEngine.GoogleHU:
                case TypEngine.GoogleAT:
                case TypEngine.GoogleCO_UK:
                case TypEngine.GoogleRU:
                case TypEngine.GoogleIT:
                    return true;
            }
            return false;
        }
    }
}
