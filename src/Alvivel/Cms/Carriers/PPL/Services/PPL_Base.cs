/*
 * Shared base for the carrier's delivery services. It supplies the map widget's script and
 * stylesheet addresses, the country check, and the HTML placeholder element for the widget.
 * Subclasses call GetWidgetCodeForHtmlBody with their countries and filters. It validates the
 * country list, then appends one data- attribute for each option supplied, turning each enum value
 * into text through the Get* mapping helpers. Any enum value without a mapping throws
 * NotImplementedException, so a new enum member needs a matching case here.
 */
using Alvivel.Interfaces.Cms.Carriers.BO;
using Alvivel.Interfaces.Cms.Carriers.DO;
using Alvivel.Interfaces.Cms.Carriers.PPL.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Alvivel.Cms.Carriers.PPL.Services
{
    class PPL_Base
    {
        public string PickingSpecialDeliveryAddessPath { get => "/carrier-address-pickup"; }

        public string[] GetWidgetHeaderScriptUrls()
        {
            return new string[] { "https://www.ppl.cz/sources/map/main.js" };
        }
        public string[] GetWidgetHeaderCssUrls()
        {
            return new string[] { "https://www.ppl.cz/sources/map/main.css" };
        }

        /// <summary>
        /// The match is exact and case-sensitive. Only "CZ" returns true; "cz", "SK" and null all
        /// fall to the default branch and return false.
        /// </summary>
        public bool DeliversToCountry(string ISO_Code_A2)
        {
            switch (ISO_Code_A2)
            {
                case "CZ":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Optional arguments left null produce no attribute at all. Countries is the only required
        /// input and must hold at least one entry.
        /// </summary>
        protected string GetWidgetCodeForHtmlBody(IEnumerable<EPPL_Country> Countries, double? Lattitude = null, double? Longitude = null, EPPL_WidgetLanguage? Language = null, EPPL_WidgetMode? Mode = null, IEnumerable<EPPL_Filter> Filters = null)
        {
            #region GuardClause
            if (Countries == null)
                throw new ArgumentNullException("Countries");
            // An empty sequence is rejected too, so the data-countries attribute always carries at
            // least one code.
            if (Countries.Count() == 0)
                throw new ArgumentOutOfRangeException("Countries");
            #endregion GuardClause

            // The invariant culture keeps a dot as the decimal separator. A latitude of 50.08
            // becomes "50.08" even where the current culture would write "50,08".
            var invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
            var Code = new StringBuilder();

            Code.Append("<div id=\"ppl-parcelshop-map\"  ");
            Code.Append("data-countries=\"" + GetCountriesList(Countries) + "\" ");

            if (Lattitude != null)
                Code.Append("data-lat=\"" + Lattitude.Value.ToString(invariantCulture) + "\" ");
            if (Longitude != null)
                Code.Append("data-lng=\"" + Longitude.Value.ToString(invariantCulture) + "\" ");
            if (Language != null)
                Code.Append("data-language=\"" + GetLanguage(Language.Value) + "\" ");
            if (Mode != null)
                Code.Append("data-mode=\"" + GetMode(Mode.Value) + "\" ");
            // A filter list that is not null but empty still writes the attribute, with an empty
            // value.
            if (Filters != null)
            {
                var filters = GetFilters(Filters);
                Code.Append("data-initialfilters=\"" + filters + "\" ");
            }
            Code.Append("></div>");

            return Code.ToString();
        }

        /// <summary>
        /// Builds the lower-case two-letter code list, joined with a space before each comma. For
        /// example, Czechia followed by Slovakia gives "cz ,sk".
        /// </summary>
        private string GetCountriesList(IEnumerable<EPPL_Country> countries)
        {
            var countiresList = new List<string>();
            foreach (var country in countries)
            {
                switch (country)
                {
                    case EPPL_Country.Czechia:
                        countiresList.Add("cz");
                        break;
                    case EPPL_Country.Slovakia:
                        countiresList.Add("sk");
                        break;
                    case EPPL_Country.Poland:
                        countiresList.Add("pl");
                        break;
                    case EPPL_Country.Germany:
                        countiresList.Add("de");
                        break;
                    // Any country outside the four handled here stops the whole widget build with
                    // NotImplementedException.
                    default:
                        throw new NotImplementedException(string.Format("Country: {0}", country));
                }
            }

            return string.Join(" ,", countiresList.ToArray());
        }
        protected string GetFilters(IEnumerable<EPPL_Filter> filters)
        {
            // Uses the same separator as the country list: ParcelShop plus Morning yields
            // "ParcelShop ,Morning".
            return string.Join(" ,", filters.Select(a => GetFilter(a)));
        }
        protected string GetFilter(EPPL_Filter filter)
        {
            switch (filter)
            {
                case EPPL_Filter.ParcelShop:
                    return "ParcelShop";
                case EPPL_Filter.ParcelBox:
                    return "ParcelBox";
                case EPPL_Filter.Morning:
                    return "Morning";
                case EPPL_Filter.Afternoon:
                    return "Afternoon";
                case EPPL_Filter.Saturday:
                    return "Saturday";
                case EPPL_Filter.Sunday:
                    return "Sunday";
                case EPPL_Filter.CardPayment:
                    return "CardPayment";
                default:
                    throw new NotImplementedException();
            }
        }

        protected string GetMode(EPPL_WidgetMode mode)
        {
            switch (mode)
            {
                case EPPL_WidgetMode.Static:
                    return "static";
                case EPPL_WidgetMode.Catalog:
                    return "catalog";
                case EPPL_WidgetMode.Default:
                    return "default";
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Only Czech and English are mapped; any other language value throws.
        /// </summary>
        protected string GetLanguage(EPPL_WidgetLanguage lang)
        {
            switch (lang)
            {
                case EPPL_WidgetLanguage.CS:
                    return "cs";
                case EPPL_WidgetLanguage.EN:
                    return "en";
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
