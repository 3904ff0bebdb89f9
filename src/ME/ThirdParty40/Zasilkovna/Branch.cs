/*
 * Maps one branch element of the Zasilkovna XML feed onto a Branch object. Scalar fields are read
 * child by child, and photos and opening hours are handed to Photo and OpeningHours. For branches
 * with country "cz", the zip code is looked up in the postal dictionary to fill Okres. That
 * district name is then resolved through the region manager to fill Kraj. Other countries, unknown
 * postal codes and unknown districts leave Kraj unset, and the first two of these also leave Okres
 * unset.
 */
using FentaNex.Sys;
using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;
using System.Xml;
using FentaNex.FileFormat.Xml;

namespace ME.ThirdParty40.Zasilkovna
{
    public class Branch
    {
        public ME.Region.Obec Obec { get; private set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Namestreet { get; set; }
        public string Place { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Currency { get; set; }
        public string Directions { get; set; }
        public string DirectionsCar { get; set; }
        public string DirectionsPublic { get; set; }
        public bool? WheelchairAccessible { get; set; }
        public decimal? Latidude { get; set; }
        public decimal? Longitude { get; set; }
        public string Url { get; set; }
        public bool? DressingRoom { get; set; }
        public bool? ClaimAssistant { get; set; }
        public bool? PacketConsignment { get; set; }
        public int? MaxWeight { get; set; }
        public string HolidayStart { get; set; }
        public string HolidayEnd { get; set; }
        public string NoticeMessage { get; set; }
        public string Region { get; set; }
        public string Disctrict { get; set; }
        public string LabelRouting { get; set; }
        public string LabelName { get; set; }
        public List<Photo> Photos { get; set; } = new List<Photo>();
        public OpeningHours OpeningHours { get; set; } = new OpeningHours();
        public string Okres { get; set; }
        public string Kraj { get; set; }
        public void Load(XmlElement elem, ME.Region.Manager regiony, FentaNex.Collections.Generic.SafeDictionary<int, CeskaPosta.Posta> arrPosty)
        {
            // id is read through InnerText directly, so a branch without an id child throws
            // NullReferenceException here.
            ID = elem["id"].InnerText.ToInt();
            Name = elem["name"].InnerString();
            Namestreet = elem["nameStreet"].InnerString();
            Place = elem["place"].InnerString();
            Street = elem["street"].InnerString();
            City = elem["city"].InnerString();
            Zip = elem["zip"].InnerString();
            Country = elem["country"].InnerString();
            Currency = elem["currency"].InnerString();
            Directions = elem["directions"].InnerString();
            DirectionsCar = elem["directionsCar"].InnerString();
            DirectionsPublic = elem["directionsPublic"].InnerString();
            WheelchairAccessible = elem["WheelchairAccessible"].InnerBool();
            // Coordinates are parsed with en-US culture, so a dot is the decimal separator
            // whatever the machine's culture is.
            Latidude = elem["latitude"].InnerDecimal(Culture.enUS);
            Longitude = elem["longitude"].InnerDecimal(Culture.enUS);
            Url = elem["url"].InnerString();
            DressingRoom = elem["dressingRoom"].InnerBool();
            ClaimAssistant = elem["claimAssistant"].InnerBool();
            PacketConsignment = elem["packetConsignment"].InnerBool();
            MaxWeight = elem["maxWeight"].InnerInt();
            HolidayStart = elem["holidayStart"].InnerString();
            HolidayEnd = elem["holidayEnd"].InnerString();
            NoticeMessage = elem["noticeMessage"].InnerString();
            Region = elem["region"].InnerString();
            Disctrict = elem["disctrict"].InnerString();
            LabelRouting = elem["labelRouting"].InnerString();
            LabelName = elem["labelName"].InnerString();

            // Photos starts as an empty list and each photo child is appended to it, so calling
            // Load twice on one Branch would add the photos again.
            var photosElement = elem["photos"];
            foreach (XmlElement photo in photosElement.Kids("photo"))
            {
                Photo p = new Photo();
                p.Load(photo);
                Photos.Add(p);
            }

            // Loads into the OpeningHours instance created with the Branch rather than into a new
            // object.
            var openingHoursElem = elem["openingHours"];
            OpeningHours.Load(openingHoursElem);

            // The comparison is exact and case-sensitive, so only the lowercase code gets postal
            // and region data.
            if (Country == "cz")
            {
                // Spaces are stripped first, so "530 02" becomes 53002, the form of key used in
                // the postal dictionary.
                int psc = Zip.Replace(" ","").ToInt();
                var posta = arrPosty[psc];
                // An unknown postal code is written to the debug output and ends Load, leaving
                // Okres and Kraj unset.
                if (posta == null)
                {
                    System.Diagnostics.Debug.WriteLine(psc);
                    return;
                }
                Okres = posta.Okres;
                // Okres is already filled at this point, so an unmatched district still leaves
                // Okres set and only Kraj empty.
                var okres = regiony.FindOkres(Okres);
                if (okres == null)
                    return;
                // Kraj takes the name of the region that the matched district belongs to.
                Kraj = okres.Kraj.Nazev;
            }
        }
    }
}
