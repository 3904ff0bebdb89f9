/*
 * Loads a Czech administrative hierarchy from tab-separated text files into dictionaries keyed by
 * ID, and links each record to its parent record. The hierarchy runs from kraj to okres to obec,
 * with streets, parts of a municipality, post offices and postcode assignments attached. Each
 * loader takes the dictionaries built by earlier loaders and looks up foreign keys in them, so the
 * load order is fixed; Manager follows that order. Two loaders also change objects they did not
 * create: LoadOkresy fills Kraj.OkresyList, and LoadPscObce fills Posta.ObceList. Manager then
 * builds lowercase name indexes and answers lookups of okres and obec by name.
 */
using ME.Csv;
using FentaNex.Collections.Generic;
using FentaNex.Sys;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ME.Region
{
    public class CastObce //Je součástí obce (typicky u Prahy), mají SPZ.
    {
        public int ID { get; set; }
        public Obec Obec { get; set; }
        public String Nazev { get; set; }

        /// <summary>
        /// Rows are addressed by header name; ID_Obec is resolved through ObceByID, so
        /// municipalities must be loaded first, and a repeated ID_CastObce keeps the last row.
        /// </summary>
        public static SafeDictionary<int, CastObce> LoadCastiObci(String strPath, SafeDictionary<int, Obec> ObceByID)
        {
            SafeDictionary<int, CastObce> arrResults = new SafeDictionary<int, CastObce>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                int nIDObec = rowData["ID_Obec"].ToInt();

                CastObce obj = new CastObce()
                {
                    ID = rowData["ID_CastObce"].ToInt(),
                    Obec = ObceByID[nIDObec],
                    Nazev = rowData["NazevCastiObce"],
                };

                arrResults[obj.ID] = obj;
            }

            return arrResults;

        }
    }

    public class PscUlice //PSČ přiřazené k celým ulicím - používá jen Praha (Holešovice, Vinohrady).
    {
        public int ID { get; set; }
        public Ulice Ulice { get; set; }//odkaz na ulici
        public int PSC { get; set; }

        /// <summary>
        /// Each row's ID_Ulice is resolved through UliceByID, so streets must be loaded before
        /// this; rows are keyed by the ID column, where a repeated ID keeps the last row.
        /// </summary>
        public static SafeDictionary<int, PscUlice> LoadPscUlice(String strPath, SafeDictionary<int, Ulice> UliceByID)
        {
            SafeDictionary<int, PscUlice> arrResults = new SafeDictionary<int, PscUlice>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                int nIDUlice = rowData["ID_Ulice"].ToInt();

                PscUlice obj = new PscUlice()
                {
                    ID = rowData["ID"].ToInt(),
                    Ulice = UliceByID[nIDUlice],
                    PSC = rowData["PSC"].ToInt(),
                };

                arrResults[obj.ID] = obj;
            }

            return arrResults;
        }
    }
    
    public class PscCastiObce //PSČ přiřazené ke konkrétní části obce (používá jen Praha - Letňany).
    {
        public int ID { get; set; }
        public int PSC { get; set; }
        public CastObce CastObce { get; set; }//odkaz na část obce

        /// <summary>
        /// Depends on CastiObceByID from LoadCastiObci, which must run first; a repeated ID keeps
        /// the last row.
        /// </summary>
        public static SafeDictionary<int, PscCastiObce> LoadPscCastiObce(String strPath, SafeDictionary<int, CastObce> CastiObceByID)
        {
            SafeDictionary<int, PscCastiObce> arrResults = new SafeDictionary<int, PscCastiObce>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);
            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                int nIDCastObce = rowData["ID_CastObce"].ToInt();

                PscCastiObce obj = new PscCastiObce()
                {
                    ID = rowData["ID"].ToInt(),
                    PSC = rowData["PSC"].ToInt(),
                    CastObce = CastiObceByID[nIDCastObce],
                };

                arrResults[obj.ID] = obj;
            }
            return arrResults;

        }

    }

    public class PscObce 
    {
        public int ID { get; set; }
        public Obec Obec { get; set; }
        public int PSC { get; set; }

        /// <summary>
        /// Besides returning the assignments by ID, registers each municipality with the post
        /// office found under its PSC, so PostyByPsc must already be loaded and this is the only
        /// step that fills Posta.ObceList.
        /// </summary>
        public static SafeDictionary<int, PscObce> LoadPscObce(String strPath, SafeDictionary<int, Obec> ObceByID, SafeDictionary<int, Posta> PostyByPsc) 
        {
            SafeDictionary<int, PscObce> arrResults = new SafeDictionary<int, PscObce>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                int nIDObec = rowData["ID_Obec"].ToInt();

                PscObce obj = new PscObce()
                {
                    ID = rowData["ID"].ToInt(),                    
                    Obec = ObceByID[nIDObec],
                    PSC = rowData["PSC"].ToInt(),
                };

                arrResults[obj.ID] = obj;

                //přidat k poště
                Posta posta = PostyByPsc[obj.PSC];
                // Several rows with the same PSC add several municipalities to one post office,
                // and AddObec drops repeats of the same obec.
                posta.AddObec(obj.Obec);
            }

            return arrResults;

        }
    }

    public class Ulice 
    {
        public int ID { get; set; }
        public Obec Obec { get; set; }
        public String Nazev { get; set; }

        public static SafeDictionary<int, Ulice> LoadUlice(String strPath, SafeDictionary<int, Obec> ObceByID)
        {
            SafeDictionary<int, Ulice> arrResults = new SafeDictionary<int, Ulice>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                // The parent key is read from column ID_Obce, while the other files use ID_Obec.
                int nIDObec = rowData["ID_Obce"].ToInt();

                Ulice obj = new Ulice()
                {
                    ID = rowData["ID_Ulice"].ToInt(),
                    Obec = ObceByID[nIDObec],
                    Nazev = rowData["NazevUlice"],
                };

                arrResults[obj.ID] = obj;
            }

            return arrResults;

        }
    }

    public class Posta 
    {
        public int PSC { get;private set; }
        public String Nazev { get; private set; }

        /// <summary>
        /// Keyed by PSC rather than by a separate ID, so two rows with one PSC leave only the later
        /// post office; the ObceList of each post office stays empty until LoadPscObce runs.
        /// </summary>
        public static SafeDictionary<int, Posta> LoadPosty(String strPath)
        {
            SafeDictionary<int, Posta> arrResults = new SafeDictionary<int, Posta>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                Posta obj = new Posta()
                {
                    PSC = rowData["PSC"].ToInt(),
                    Nazev = rowData["NazevPosty"],
                };

                arrResults[obj.PSC] = obj;
            }

            return arrResults;
        }

        /// <summary>
        /// Starts empty and is filled only through AddObec.
        /// </summary>
        public List<Obec> ObceList { get; private set; } = new List<Obec>();

        public void AddObec(Obec obec)
        {
            // Duplicates are detected by ID with a linear scan, so the same obec reached from two
            // PscObce rows is listed once.
            if (!this.ObceList.Exists(a => (a.ID == obec.ID))) this.ObceList.Add(obec);
        }

    }

    public class Obec 
    {
        public int ID { get; set; }
        public Okres Okres { get; set; }
        public string Nazev { get; set; }

        /// <summary>
        /// Needs the okres dictionary from LoadOkresy; a repeated ID_Obec keeps the last row.
        /// </summary>
        public static SafeDictionary<int, Obec> LoadObce(String strPath, SafeDictionary<int, Okres> arrOkresyByID) 
        {
            SafeDictionary<int, Obec> arrResults = new SafeDictionary<int, Obec>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                int nIDOkres = rowData["ID_Okres"].ToInt();

                Obec obj = new Obec()
                {
                    ID = rowData["ID_Obec"].ToInt(),
                    Okres = arrOkresyByID[nIDOkres],
                    Nazev = rowData["NazevObce"],
                };

                arrResults[obj.ID] = obj;
            }

            return arrResults;
        }
        
    }

    public class Okres 
    {
        public int ID { get; set; }
        public Kraj Kraj { get; set; }
        public String Nazev { get; set; }
        public int Poradi { get; set; }

        /// <summary>
        /// Needs the kraj dictionary from LoadKrajeByID; Poradi is read as an integer next to the
        /// name.
        /// </summary>
        public static SafeDictionary<int, Okres> LoadOkresy(String strPath, SafeDictionary<int, Kraj> arrKrajeByID) 
        {
            SafeDictionary<int, Okres> arrResults = new SafeDictionary<int, Okres>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                int nIDKraj = rowData["ID_Kraj"].ToInt();

                Okres obj = new Okres()
                {
                    ID = rowData["ID_Okres"].ToInt(),
                    Kraj = arrKrajeByID[nIDKraj],
                    Nazev = rowData["NazevOkresu"],
                    Poradi = rowData["Poradi"].ToInt(),
                };

                arrResults[obj.ID] = obj;
                // The append has no duplicate check, so a repeated ID_Okres row leaves one entry
                // in the dictionary but two in the kraj's list, and calling the loader twice with
                // the same kraje doubles every list.
                obj.Kraj.OkresyList.Add(obj);
            }

            return arrResults;

        }                
    }
    
    public class Kraj 
    {
        public int ID { get; set; }
        public String Nazev { get; set; }
        /// <summary>
        /// Filled only by LoadOkresy, in the order the rows appear in the file.
        /// </summary>
        public List<Okres> OkresyList { get; set; } = new List<Okres>();

        public static SafeDictionary<int, Kraj> LoadKrajeByID(String strPath)
        {
            SafeDictionary<int, Kraj> arrResults = new SafeDictionary<int, Kraj>();

            List<SafeDictionary<string, string>> arrData = CsvReader.ReadFromFile(strPath, '\t', 0);

            foreach (SafeDictionary<string, String> rowData in arrData)
            {
                Kraj obj = new Kraj()
                {
                    ID = rowData["ID_Kraj"].ToInt(),
                    Nazev = rowData["NazevKraje"],
                };

                arrResults[obj.ID] = obj;
            }

            return arrResults;

        }
                
    }

    /// <summary>
    /// Holds the loaded region data and its name indexes; every dictionary is set once, in the
    /// constructor.
    /// </summary>
    public class Manager
    {
        public SafeDictionary<int, Kraj> KrajeByID { get; private set; }
        public SafeDictionary<int, Okres> OkresyByID { get; private set; }
        public SafeDictionary<int, Obec> ObceByID { get; private set; }
        public SafeDictionary<int, Posta> PostyByPSC { get; private set; }
        public SafeDictionary<int, Ulice> UliceByID { get; private set; }

        public SafeDictionary<int, PscObce>  PscObceByID { get; private set; }
        public SafeDictionary<int, CastObce>  CastiObciByID   { get; private set; }
        public SafeDictionary<int, PscCastiObce>  PscCastiObceByID   { get; private set; }
        public SafeDictionary<int, PscUlice> PscUliceByID { get; private set; }

        /// <summary>
        /// The keys are names lowercased with ToLower, so a lookup must lowercase in the same way;
        /// names shared by several records keep all of those records.
        /// </summary>
        public MultiDictionary<String, Obec> ObceByNazevLower { get; private set; }
        public MultiDictionary<String, Posta> PostyByNazevLower { get; private set; }
        
        /// <summary>
        /// Reads all files from one fixed folder; an exception from any loader stops construction,
        /// so no partly built Manager is returned.
        /// </summary>
        public Manager()
        {
            string strFolder = @"C:\Database\Regiony";
            string strKrajePath = FentaNex.IO.Path.JoinPaths(strFolder, "Kraje.txt");
            string strOkresyPath = FentaNex.IO.Path.JoinPaths(strFolder, "Okresy.txt");
            string strObcePath = FentaNex.IO.Path.JoinPaths(strFolder, "Obce.txt");
            string strPostyPath = FentaNex.IO.Path.JoinPaths(strFolder, "Posty.txt");
            string strUliceyPath = FentaNex.IO.Path.JoinPaths(strFolder, "Ulice.txt");
            string strPscObcePath = FentaNex.IO.Path.JoinPaths(strFolder, "PscObce.txt");
            string strCastiObciPath = FentaNex.IO.Path.JoinPaths(strFolder, "CastiObci.txt");
            string strPscCastiObcePath = FentaNex.IO.Path.JoinPaths(strFolder, "PscCastiObce.txt");
            string strPscUlicePath = FentaNex.IO.Path.JoinPaths(strFolder, "PscUlice.txt");

            // The order is required: okresy need kraje, obce need okresy, streets and parts need
            // obce, PscObce needs obce and posty, and the last two need parts and streets.
            KrajeByID = Kraj.LoadKrajeByID(strKrajePath);
            OkresyByID = Okres.LoadOkresy(strOkresyPath, KrajeByID);
            ObceByID = Obec.LoadObce(strObcePath, OkresyByID);
            PostyByPSC = Posta.LoadPosty(strPostyPath);
            UliceByID = Ulice.LoadUlice(strUliceyPath, this.ObceByID);
            PscObceByID = PscObce.LoadPscObce(strPscObcePath, ObceByID, this.PostyByPSC);
            CastiObciByID = CastObce.LoadCastiObci(strCastiObciPath, ObceByID);
            PscCastiObceByID = PscCastiObce.LoadPscCastiObce(strPscCastiObcePath, CastiObciByID);
            PscUliceByID = PscUlice.LoadPscUlice(strPscUlicePath, UliceByID);

            //
            // vytvoření indexů
            //
            ObceByNazevLower = new MultiDictionary<string, Obec>();
            // Each municipality goes under its lowercased name, so Praha and praha end up under
            // one key.
            foreach (Obec obec in this.ObceByID.Values)
            {
                ObceByNazevLower.Add(obec.Nazev.ToLower(), obec);
            }

            PostyByNazevLower = new MultiDictionary<string, Posta>();
            foreach (Posta posta in this.PostyByPSC.Values)
            {
                PostyByNazevLower.Add(posta.Nazev.ToLower(), posta);
            }
        
        }

        /// <summary>
        /// Scans every okres and returns the first whose name matches ignoring case, or null when
        /// none matches.
        /// </summary>
        public Okres FindOkres(string strNazev)
        {
            foreach (Okres okres in this.OkresyByID.Values)
            {
                if (okres.Nazev.EqualsNoCase(strNazev)) return okres;
            }

            return null;
        }

        /// <summary>
        /// Matches the name first against municipalities and then against post offices; the PSC is
        /// used only to find the post office for the diagnostic message.
        /// </summary>
        public Obec FindObec(String strNazevObce, int PSC)
        {
             Posta posta = this.PostyByPSC[PSC];

            //
            // Obce se stejným názvem
            //
            Obec[] arrObce = this.ObceByNazevLower[strNazevObce.ToLower()];

            // A name shared by exactly one municipality is returned at once, whatever PSC was
            // passed.
            if (arrObce.Length == 1)
            {
                return arrObce[0];
            }
            else
            {
                // With no municipality of that name, a post office of that name is tried, and it
                // counts only if it is the sole post office with that name and serves exactly one
                // municipality.
                if (arrObce.Length == 0)
                {
                    //
                    // Pošta se stejným názvem
                    //
                    Posta[] arrPosty = this.PostyByNazevLower[strNazevObce.ToLower()];
                    if (arrPosty.Length == 1)
                    {
                        // Replaces the post office found by PSC, so the null check below then
                        // concerns this post office.
                        posta = arrPosty[0];

                        arrObce = posta.ObceList.ToArray();
                        if (arrObce.Length == 1) return arrObce[0];
                    }

                    // Reached when the name matches no municipality and the post office route
                    // gives no single municipality; debug builds stop here.
                    Debug.Assert(false);
                }


                // True when the PSC was not found and no post office of that name replaced it.
                if (posta == null)
                {
                    Debug.WriteLine($"Neznámá PSČ: {PSC}, obec: {strNazevObce}");
                }

                // Reached for no match, and also when several municipalities share the name.
                return null;
            }

        }

    }
}
