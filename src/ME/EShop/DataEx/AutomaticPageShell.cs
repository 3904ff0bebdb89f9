/*
 * Keeps editable working copies of an automatic page, its Url and its parameter values, and writes
 * them all back in one UpdateSmart pass. Each shell constructor looks its record up by ID, works
 * on the Clone() of what it finds, and creates a new object when the lookup yields null.
 * AutomaticPageShell.UpdateSmart has a fixed order. The Url is saved first so its ID can go onto
 * the page. The page is saved next so each value can point at it. The values are saved after that,
 * and any stored child of the page not held in ArrHodnoty is then deleted.
 */
using System;
using System.Collections;
using FentaNex.Sys;
using ME.EShop.Common;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// Třída definující konkrétní kombinaci hodnot pro automaticku úvodní stránku
    /// </summary>
	public class AutomaticPageValueCombination
	{
        /// <summary>
        /// Orders either plain ints or value combinations. Combinations with fewer entries sort
        /// first. Combinations of equal size are compared value by value in ascending key order,
        /// and the first difference decides. For example, {1:"a"} sorts before {1:"a",2:"b"}
        /// because of its count, and {1:"a"} sorts before {1:"b"} because of the value.
        /// </summary>
        public class MyComparer : IComparer
        {
            public int Compare(Object objA, Object objB)
            {
                if (objA is int && objB is int)
                {
                    return Comparer.Default.Compare(objA, objB);
                }
                else
                {
                    AutomaticPageValueCombination comboA = objA as AutomaticPageValueCombination;
                    AutomaticPageValueCombination comboB = objB as AutomaticPageValueCombination;

                    int reskoefis = comboA.ArrData.Count - comboB.ArrData.Count;
                    if (reskoefis != 0)
                        return reskoefis;

                    //zde stejne pocty
                    foreach (DictionaryEntry de in comboA.ArrData)
                    {
                        int kVlastnost = (int)de.Key;

                        object objHodnotaA = comboA[kVlastnost];
                        // If B lacks the key, the SortedList indexer yields null, and
                        // Comparer.Default ranks null below any value, so A then sorts after B.
                        object objHodnotaB = comboB[kVlastnost];

                        reskoefis = Comparer.Default.Compare(objHodnotaA, objHodnotaB);
                        if (reskoefis != 0)
                            return reskoefis;
                    }

                    return 0;
                }
            }
        }

        /// <summary>
        /// Setting an unknown key adds it; because ArrData is a SortedList, entries stay ordered by
        /// ascending int key.
        /// </summary>
        public object	this[int nID]
		{
			get{ return ArrData[nID]; } 
			set{ ArrData[nID] = value; }
		}
		
		/// <summary>
		/// Returns a new array of the values in ascending key order, so it lines up with the key
		/// order MyComparer walks.
		/// </summary>
		public object[]	Hodnoty
		{
			get
			{
				ArrayList al = new ArrayList();
				foreach (object obj in ArrData.Values)
					al.Add(obj);
				return al.ToArray(typeof(object)) as object[];
			}
		}
	
		public int	Count { get{ return ArrData.Count; } }
		
		private	SortedList	ArrData { get; } = new SortedList();
		public AutomaticPageValueCombination(){}
	}


    /// <summary>
    /// Třída definující konkrétní auto page parametr
    /// </summary>
    public class AutomaticPageHodnotaShell
    {
        public AutomaticPageHodnota Aph { get; }
        public Hodnota Hodnota { get; }

        public AutomaticPageHodnota AutomaticPageHodnota { get { return Aph; } }

        public AutomaticPageHodnotaShell(IDataManager dataSource, AutomaticPageHodnota aph)
            : this(dataSource, aph != null ? aph.ID : 0)
        {
        }
        public AutomaticPageHodnotaShell(IDataManager dataSource, int nAutomaticPageHodnotaID)
        {
            // With ID 0 or no stored record, a fresh AutomaticPageHodnota is built; otherwise
            // later edits go to its clone.
            Aph = dataSource.SelectByID<AutomaticPageHodnota>(nAutomaticPageHodnotaID);
            if (Aph != null)
                Aph = Aph.Clone();
            else
                Aph = new AutomaticPageHodnota(dataSource);

            Hodnota = Aph.Hodnota;
            if (Hodnota != null)
                Hodnota = Hodnota.Clone();
            else
                Hodnota = new Hodnota(dataSource);
        }

        /// <summary>
        /// The value is saved first so the parameter row is linked to the saved Hodnota before it
        /// is saved itself.
        /// </summary>
        public void UpdateSmart()
        {
            Hodnota.UpdateSmart();
            Aph.Hodnota = Hodnota;
            Aph.UpdateSmart();
        }

    }

    public class AutomaticPageShell
    {
        IDataManager DataSource { get; }

        ArrayList ArrHodnoty { get; } = new ArrayList();

        AutomaticPage AutoPage { get; }

        Url Url { get; }

        public AutomaticPage AutomaticPage { get { return AutoPage; } }


        public AutomaticPageShell(IDataManager dataSource, AutomaticPage autoPage)
            : this(dataSource, autoPage != null ? autoPage.ID : 0)
        {
        }

        public AutomaticPageShell(IDataManager dataSource, int nAutomaticPageID)
        {
            DataSource = dataSource;
            AutoPage = dataSource.SelectByID<AutomaticPage>(nAutomaticPageID);
            if (AutoPage != null)
                AutoPage = AutoPage.Clone();
            else
                AutoPage = new AutomaticPage(dataSource);


            // A page without a Url gets a new one typed as AutomaticPage, so UpdateSmart always
            // has a Url to save and an ID to link.
            Url = AutoPage.Url;
            if (Url != null)
            {
                Url = Url.Clone();
            }
            else
            {
                Url = new Url(dataSource)
                {
                    ETyp = UrlType.EType.AutomaticPage
                };
            }

            foreach (var aph in AutoPage.Kids_AutomaticPageHodnota)
                ArrHodnoty.Add(new AutomaticPageHodnotaShell(dataSource, aph));
        }

        public AutomaticPageHodnotaShell AddNewHodnota(object objValue, ME.EShop.DataEx.Vlastnost vlast, TypVlastnosti_ETyp typ)
        {
            // ID 0 makes the shell start from brand-new AutomaticPageHodnota and Hodnota objects.
            AutomaticPageHodnotaShell aphs = new AutomaticPageHodnotaShell(DataSource, 0);

            // For a page not saved yet this ID may not be final; UpdateSmart later sets the page
            // reference again.
            aphs.AutomaticPageHodnota.AutomaticPageID = this.AutomaticPage.ID;

            aphs.Hodnota.Vlastnost = vlast;

            // The casts unbox exactly, so objValue must be a boxed decimal for typDecimal and a
            // boxed int for typInteger, or an InvalidCastException is thrown. For enum and text, a
            // non-string value becomes null. Any other type throws.
            switch (typ)
            {
                case TypVlastnosti_ETyp.typDecimal:
                    aphs.Hodnota.HodnotaDec = (decimal)objValue;
                    break;
                case TypVlastnosti_ETyp.typInteger:
                    aphs.Hodnota.HodnotaInt = (int)objValue;
                    break;
                case TypVlastnosti_ETyp.typEnum:
                case TypVlastnosti_ETyp.typText:
                    aphs.Hodnota.HodnotaText = objValue as string;
                    break;
                default:
                    throw new Exception("Neimplementovaný typ: " + typ.ToString());
            }

            ArrHodnoty.Add(aphs);

            return aphs;
        }



        public void UpdateSmart()
        {
            // The Url must be saved before its ID is copied, because a new Url has no ID until
            // saved.
            Url.UpdateSmart();
            //u noveho produktu je nez ted ID == 0;
            //u stareho produktu predpokladame, ze je open2edit a ma URL ID
            AutoPage.UrlID = Url.ID;
            AutoPage.UpdateSmart();


            // Collects the IDs of every saved parameter, so the cleanup loop below can tell which
            // stored children are still wanted.
            SortedList arrIDs = new SortedList();

            foreach (AutomaticPageHodnotaShell aphs in ArrHodnoty)
            {
                aphs.Hodnota.UpdateSmart();
                aphs.AutomaticPageHodnota.Hodnota = aphs.Hodnota;
                aphs.AutomaticPageHodnota.AutomaticPage = AutoPage;
                aphs.AutomaticPageHodnota.UpdateSmart();

                arrIDs.Add(aphs.AutomaticPageHodnota.ID, true);
            }

            //nalezni stare parametry pro tuto stranku a smaz je, protoze je v ArrHodnoty nemame
            foreach (AutomaticPageHodnota aph in AutoPage.Kids_AutomaticPageHodnota)
                if (!arrIDs.ContainsKey(aph.ID))
                    aph.DeleteSmart();
        }
    }

}
