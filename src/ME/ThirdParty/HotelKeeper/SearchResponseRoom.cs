/*
 * Represents one bookable room parsed from a search response. It reads the room's price elements
 * into SearchResponsePricePersons objects, and it gets its name, dates, beds and need from its
 * SearchResponseRoomType. Room IDs and price IDs come from counters that the caller owns and
 * passes by ref through the load. Load must run before Prices or AddPricesToList is used, because
 * arrPrices stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FentaNex.Collections.Generic;
using FentaNex.Sys.Globalization;

namespace ME.ThirdParty.HotelKeeper
{
    public class SearchResponseRoom
    {
        SearchResponsePricePersons[] arrPrices;
        string strIdent;

        SearchResponseRoomType RoomType { get; }
        int ID { get; }

        public SearchResponsePricePersons[] Prices { get { return arrPrices; } }
        public string Ident { get { return strIdent; } }

        public string Nazev { get { return RoomType.Nazev; } }
        public DateTime From { get { return RoomType.From; } }
        public DateTime To { get { return RoomType.To; } }
        public int Beds { get { return RoomType.Beds; } }
        public int Need { get { return RoomType.Need; } }

        /// <summary>
        /// Takes the current nID as this room's ID and advances the caller's counter. For example,
        /// nID 5 gives ID 5 and leaves the counter at 6.
        /// </summary>
        public SearchResponseRoom(SearchResponseRoomType rt, ref int nID) { RoomType = rt; ID = nID++; }

        public void Load(ME.Html.Element roomElem, ref int nPriceID)
        {
            // A 2-bed room with ID 7 gets the Ident "2luzko7".
            strIdent = Beds.ToString() + "luzko" + ID.ToString();

            var arrPriceElems = roomElem.GetKidsOfType("price");
            List<SearchResponsePricePersons> arrPrice = new List<SearchResponsePricePersons>();
            foreach (var priceElem in arrPriceElems)
            {
                // Each price receives this room and the shared price counter by ref.
                var price = new SearchResponsePricePersons(this, ref nPriceID);
                price.LoadFrom(priceElem);
                arrPrice.Add(price);
            }
            arrPrices = arrPrice.ToArray();
        }

        /// <summary>
        /// Keys each price by its PriceID in the caller's dictionary, which collects prices from
        /// many rooms.
        /// </summary>
        public void AddPricesToList(SafeDictionary<int, SearchResponsePricePersons> arrList)
        {
            foreach (var price in Prices)
                arrList.Add(price.PriceID, price);
        }
    }
}
