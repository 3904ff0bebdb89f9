/*
 * Loads the Zasilkovna branch XML from a fixed path, enriches each Branch with postal data, and
 * writes a JSON tree of branches grouped by country, city and street. Test drives the whole run:
 * LoadXML fills arrBranches, Analysis runs over it, and GenerateJSON builds Country, City and
 * Street groupings before turning them into nested JSDict objects. LoadXML has to run first,
 * because every other member reads arrBranches. Cities and streets are written out sorted by name,
 * while countries keep the dictionary's own order.
 */
using FentaNex.Collections.Generic;
using FentaNex.FileFormat.JavaScript;
using FentaNex.IO;
using FentaNex.Sys.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using FentaNex.FileFormat.Xml;
using static System.Linq.Enumerable;

namespace ME.ThirdParty40.Zasilkovna
{
    public class Manager
    {
        const string XmlPath = @"C:\PROVOZ\Projekty\Zásilkovna\branch.xml";

        const string JsonPath = @"C:\PROVOZ\Projekty\Zásilkovna\out.json";

        /// <summary>
        /// Directory passed to PostaLoader.LoadDataSources to obtain the postal-code data.
        /// </summary>
        const string MexGlobalModulesDir = @"E:\Eshopy\common\modules\";

        /// <summary>
        /// Null until LoadXML runs; BranchesCZ, Analysis and GenerateJSON all dereference it.
        /// </summary>
        List<Branch> arrBranches;

        /// <summary>
        /// Filters by the exact code "cz" and builds a new array on each access.
        /// </summary>
        public Branch[] BranchesCZ { get { return arrBranches.Where(a => a.Country == "cz").ToArray(); } }

        public void Test()
        {
            LoadXML(XmlPath);
            Analysis();

            string strJson = GenerateJSON();
            File.WriteAllText(JsonPath, strJson);
        }

        void LoadXML(string strPath)
        {
            var regiony = new ME.Region.Manager();
            // Region and postal data are loaded once per call and shared by every Branch.Load
            // below.
            var arrPosty = ME.ThirdParty40.CeskaPosta.PostaLoader.LoadDataSources(MexGlobalModulesDir, new DateTime(2000, 01, 01));

            XmlDocument doc = new XmlDocument();
            doc.Load(strPath);
            // Branches come in document order from the branches child of the root element.
            XmlElement elemBranches = doc.Root()["branches"];

            // A fresh list replaces any earlier load, so repeated calls don't accumulate branches.
            arrBranches = new List<Branch>();
            foreach (XmlElement elemBranch in elemBranches.Kids("branch"))
            {
                Branch b = new Branch();
                b.Load(elemBranch, regiony, arrPosty);
                arrBranches.Add(b);
            }
        }

        void Analysis()
        {
            Mnozina<string> m = new Mnozina<string>();
            m.AddRange(arrBranches.Select(a => a.Country));

            var arrCZ = BranchesCZ;
        }

        /// <summary>
        /// Groups branches into Country, City and Street objects and then serializes them. For
        /// example, branches in cz/Praha, cz/Brno and sk/Bratislava give two top-level keys, with
        /// two cities under cz.
        /// </summary>
        string GenerateJSON()
        {
            SafeDictionary<string, Country> dict = new SafeDictionary<string, Country>();
            foreach (var branch in arrBranches)
            {
                var countryKey = branch.Country;
                var country = dict[countryKey];
                // The first branch of a country creates its Country object, and later branches
                // with the same code reuse it.
                if (country == null)
                {
                    country = new Country() { Name = countryKey };
                    dict.Add(countryKey, country);
                }

                country.Add(branch);
            }

            var dictBranches = new JSDict();
            // Top-level keys are the raw country codes, added in the order the dictionary
            // enumerates them, without sorting.
            foreach (var country in dict)
            {
                var dictCountrys = country.Value.JSDict;
                dictBranches.Add(country.Key, dictCountrys);
            }

            return dictBranches.JSON;
        }
    }

    /// <summary>
    /// Groups the branches of one country code by their exact City string.
    /// </summary>
    class Country
    {
        public string Name { get; set; }
        public SafeDictionary<string, City> Cities { get; set; } = new SafeDictionary<string, City>();

        /// <summary>
        /// Each read builds a new object holding Name and a Cities map keyed by city name in
        /// ascending order.
        /// </summary>
        public JSDict JSDict
        {
            get
            {
                var arrCities = Cities.Values.GetSortAsc(a => a.Name).ToArray();
                JSDict dictCities = new JSDict();
                foreach (var city in arrCities)
                    dictCities.Add(city.Name, city.JSDict);
                return new JSDict
                {
                    ["Name"] = Name,
                    ["Cities"] = dictCities,
                };
            }

        }
        /// <summary>
        /// Creates the City when its name is first seen and then passes the branch one level down.
        /// </summary>
        internal void Add(Branch branch)
        {
            var cityKey = branch.City;
            var city = Cities[cityKey];
            if (city == null)
            {
                city = new City()
                {
                    Name = cityKey,
                };
                Cities.Add(cityKey, city);
            }

            city.Add(branch);
        }
    }

    /// <summary>
    /// Holds the branches that share one exact Street value.
    /// </summary>
    class Street
    {
        public string StreetName { get; set; }
        public List<Branch> Branches { get; set; } = new List<Branch>();

        public Street(string strStreetName)
        {
            StreetName = strStreetName;
        }

        public object JSDict { get { return new JSDict(); } }

        public void Add(Branch branch)
        {
            // Keeps the grouping rule: a branch may join only the Street whose name equals its own
            // Street value, and any other branch raises ArgumentException.
            if (branch.Street != StreetName)
                throw new ArgumentException();

            Branches.Add(branch);
        }
    }

    class City
    {
        public string Name { get; set; }
        public SafeDictionary<string, Street> Streets { get; set; } = new SafeDictionary<string, Street>();

        /// <summary>
        /// Unlike Country, the city object is just the street map with no Name entry, with streets
        /// ordered ascending by name.
        /// </summary>
        public JSDict JSDict
        {
            get
            {
                var arrStreets = Streets.Values.GetSortAsc(a => a.StreetName).ToArray();
                JSDict dictStreets = new JSDict();
                foreach (var street in arrStreets)
                    dictStreets.Add(street.StreetName, street.JSDict);
                return dictStreets;
            }
        }

        /// <summary>
        /// Mirrors Country.Add one level lower, keyed by the branch's Street.
        /// </summary>
        public void Add(Branch branch)
        {
            var streetKey = branch.Street;
            var street = Streets[streetKey];
            if (street == null)
            {
                street = new Street(streetKey);
                Streets.Add(streetKey, street);
            }

            street.Add(branch);
        }
    }
}
