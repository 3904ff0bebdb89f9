/*
 * Reads one room-type element of a search response: its name, its from and to dates (parsed with
 * en-US culture) and the room element's bed, need and availability counts. It then creates as many
 * SearchResponseRoom objects as are both required for that bed count and available. Each created
 * room loads from the same room element, so the rooms share price data but get their own room and
 * price IDs from the caller's ref counters.
 */
using FentaNex.Collections.Generic;
using FentaNex.Net;
using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;

namespace ME.ThirdParty.HotelKeeper
{
    public class SearchResponseRoomType
    {
        string strNazev;
        SearchResponseRoom[] arrRooms;
        DateTime dtFrom = DateTime.MinValue;
        DateTime dtTo = DateTime.MinValue;
        int nBeds = 0;
        int nNeed = 0;
        int nAvailable = 0;

        public SearchResponseRoomType()
        {
        }

        public string Nazev { get { return strNazev; } }
        public DateTime From { get { return dtFrom; } }
        public DateTime To { get { return dtTo; } }
        public int Beds { get { return nBeds; } }
        public int Need { get { return nNeed; } }
        public int Available { get { return nAvailable; } }
        public SearchResponseRoom[] Rooms { get { return arrRooms; } }

        /// <summary>
        /// Expects Load to have found a room element; otherwise Rooms is null.
        /// </summary>
        public void AddRoomsToList(List<SearchResponseRoom> arrList)
        {
            foreach (var room in Rooms)
                arrList.Add(room);
        }

        public void Load(ME.Html.Element elem, ref int nID, ref int nPriceID, SafeDictionary<int, int> arrRequired)
        {
            strNazev = elem.GetFirstKidInnerText("readable");
            dtFrom = elem.GetFirstKidInnerDateTime("from", Culture.enUS);
            dtTo = elem.GetFirstKidInnerDateTime("to", Culture.enUS);
            var roomsElem = elem.GetFirstKidOfType("room");
            if (roomsElem != null)
            {
                nBeds = roomsElem.GetAttributeInt("beds");
                nNeed = roomsElem.GetAttributeInt("need");
                nAvailable = roomsElem.GetAttributeInt("avaiable");
                List<SearchResponseRoom> rooms = new List<SearchResponseRoom>();
                // arrRequired maps a bed count to the number of rooms the caller asked for.
                int nRequired = arrRequired[nBeds];
                // For example, 3 required and 2 available create 2 rooms, and 0 required creates
                // none.
                int nDesiraRooms = Math.Min(nRequired, nAvailable);
                for (int i = 0; i < nDesiraRooms; i++)
                {
                    SearchResponseRoom room = new SearchResponseRoom(this, ref nID);
                    room.Load(roomsElem, ref nPriceID);
                    rooms.Add(room);
                }

                arrRooms = rooms.ToArray();
            }
        }
    }
}
