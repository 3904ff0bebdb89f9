/*
 * Stores one link between a page and an attachment as a row holding just the two IDs. The static
 * helpers find a link by filtering on PageID through the data source and then matching PrilohaID
 * in memory. Attach and Detach use Find to add or remove a row, and GetPrilohyForPage walks a
 * page's links to collect their attachments. The Page and Priloha properties query the data source
 * on every read but only change the stored ID on write. JoinedMaster and JoinedTarget pass through
 * to them. Reading, import and export all map the same three columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using FentaNex.Data.Sql;
using FentaNex.Sys;
using FentaNex.Text;
using ME.Ut;

namespace ME.EShop.DataEx
{
    /// <summary>
    /// 
    /// PagePriloha
    /// 
    /// </summary>
    [Serializable]

    public class PagePriloha : BaseDataObjectEx<PagePriloha>, IHasJoinedTarget<Priloha>, IComboSlave<Page, PagePriloha>, IHasID, IHasDeleteSmart, IHasJoinedMaster<Page>, IHasClone<PagePriloha>
    {
        /// <summary>
        /// This is a join table linking pages to attachments. Each row is one page-attachment pair.
        /// </summary>
        public const String TABLE_NAME = "PagesPrilohy";
        /// <summary>
        /// The export columns must stay in the order in which SqlToTextBuilder writes the fields:
        /// ID, then PageID, then PrilohaID.
        /// </summary>
        public const String SqlToTextBuilderHeader = "ID;PageID;PrilohaID";

        public override String DBTableName
        {
            get
            {
                return TABLE_NAME;
            }
        }

        public override void ReadFrom(SqlDataReader rd)
        {
            // The columns are looked up by name, and ReadFromFinish runs only after all three
            // fields are set.
            ID = rd.GetInt32("ID");
            PageID = rd.GetInt32("PageID");
            PrilohaID = rd.GetInt32("PrilohaID");

            ReadFromFinish();
        }

        /// <summary>
        /// Unknown names are ignored, and a value that does not convert to a number leaves the
        /// field at 0.
        /// </summary>
        public override void SetValue(String strName, Object objValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = objValue.ToIntOrDefault(0);
                    break;
                case "PageID":
                    PageID = objValue.ToIntOrDefault(0);
                    break;
                case "PrilohaID":
                    PrilohaID = objValue.ToIntOrDefault(0);
                    break;
                default:
                    break;
            }
        }

        public override void SaveToDict(IDictionary<String, Object> dict, Boolean bSaveID)
        {
            // A zero key is stored as null.
            dict["PageID"] = PageID.NullifyZero();
            dict["PrilohaID"] = PrilohaID.NullifyZero();

            if (bSaveID) dict["ID"] = ID;
        }

        /// <summary>
        /// The fields are written in the same order as SqlToTextBuilderHeader, so the exported
        /// columns line up with the header.
        /// </summary>
        public static new void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
        {
            Utils.AddInt(rd["ID"], sb);
            Utils.AddInt(rd["PageID"], sb);
            Utils.AddInt(rd["PrilohaID"], sb);
        }

        /// <summary>
        /// Import text that fails to parse as a number gives 0. For a key, that means no linked
        /// row.
        /// </summary>
        public override void SetImportValue(String strName, String strValue)
        {
            switch (strName)
            {
                case "ID":
                    ID = strValue.ToIntOrDefault(0);
                    break;
                case "PageID":
                    PageID = strValue.ToIntOrDefault(0);
                    break;
                case "PrilohaID":
                    PrilohaID = strValue.ToIntOrDefault(0);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This lists the same names in the same order as SqlToTextBuilderHeader.
        /// </summary>
        public static new String[] DATA_MEMBER_NAMES = new String[] { "ID", "PageID", "PrilohaID" };
        public override String[] DataMemberNames
        {
            get
            {
                return DATA_MEMBER_NAMES;
            }
        }


        public virtual Int32 PageID { get; set; }

        public virtual Int32 PrilohaID { get; set; }


        /// <summary>
        /// 
        /// Page
        /// 
        /// </summary>
        public virtual Page Page
        {
            // Nothing is cached, so two reads in a row run two lookups for the current PageID.
            get
            {
                return DataSource.SelectByID<Page>(PageID);
            }

            set
            {
                // Assigning null sets the ID back to 0, which SaveToDict then stores as null.
                PageID = value != null ? value.ID : 0;
            }
        }

        /// <summary>
        /// 
        /// Priloha
        /// 
        /// </summary>
        public virtual Priloha Priloha
        {
            get
            {
                return DataSource.SelectByID<Priloha>(PrilohaID);
            }

            set
            {
                PrilohaID = value != null ? value.ID : 0;
            }
        }


        /// <summary>
        /// 
        /// IsEmptyRaw
        /// 
        /// </summary>
        protected override Boolean IsEmptyRaw
        {
            get
            {
                // ID is not part of this test, so a saved row whose two keys are 0 still counts as
                // empty.
                return
                    PageID.IsEmpty() &&
                    PrilohaID.IsEmpty();
            }
        }


        /// <summary>
        /// 
        /// CopyTo
        /// 
        /// </summary>
        public override void CopyTo(PagePriloha a)
        {
            // Base-class state is copied before the fields, and the copy gets the same ID.
            CopyToEx(a);

            a.ID = ID;
            a.PageID = PageID;
            a.PrilohaID = PrilohaID;
        }


        /// <summary>
        /// 
        /// Equals
        /// 
        /// </summary>
        public override Boolean Equals(PagePriloha b)
        {
            return EqualsDataEx(b);
        }

        public override Boolean EqualsDataEx(PagePriloha b)
        {
            if (b == null) return false;
            // The base-class comparison runs first, so matching IDs alone do not make two records
            // equal.
            if (!EqualsEx(b)) return false;

            if (ID != b.ID) return false;
            if (PageID != b.PageID) return false;
            if (PrilohaID != b.PrilohaID) return false;

            return true;
        }


        /// <summary>
        /// 
        /// IHasJoinedMaster
        /// 
        /// </summary>
        public Page JoinedMaster
        {
            get
            {
                // This forwards to Page, so every read is a fresh lookup and every write only
                // changes PageID.
                return Page;
            }

            set
            {
                Page = value;
            }
        }


        /// <summary>
        /// 
        /// IHasJoinedTarget
        /// 
        /// </summary>
        public Priloha JoinedTarget
        {
            get
            {
                // This forwards to Priloha in the same way, changing only PrilohaID on write.
                return Priloha;
            }

            set
            {
                Priloha = value;
            }
        }


        /// <summary>
        /// 
        /// FindByPageAndPriloha
        /// 
        /// </summary>
        public static PagePriloha FindByPageAndPriloha(Page page, Priloha priloha)
        {
            // This matches Find: it filters by page in the query and then by attachment in memory.
            // It throws if page or priloha is null.
            return
                page.DataSource
                    .SelectWhere<PagePriloha, Int32>("PageID", page.ID, delegate(PagePriloha a) { return a.PageID; })
                        .FirstOrDefault(a => a.PrilohaID == priloha.ID);
        }

        /// <summary>
        /// 
        /// GetPrilohyForPage
        /// 
        /// </summary>
        public static Priloha[] GetPrilohyForPage(Page page)
        {
            // The attachment lookup runs once for each link. A link whose attachment is missing
            // adds a null entry.
            var arr = new ArrayList();

            foreach (PagePriloha pp in page.Kids_PagesPrilohy)
            {
                arr.Add(pp.Priloha);
            }

            // The typed array keeps the order in which the links were listed. A page with no links
            // gives an empty array, not null.
            return arr.ToArray(typeof(Priloha)) as Priloha[];
        }

        /// <summary>
        /// 
        /// Attach
        /// 
        /// </summary>
        public static void Attach(Page page, Priloha priloha)
        {
            // Attach is idempotent, so an existing pair is left as it is and no duplicate row is
            // created.
            var a = Find(page, priloha);

            if (a == null)
            {
                // The initializer goes through the Page and Priloha setters, so only the two IDs
                // are taken from the objects.
                a = new PagePriloha(page.DataSource)
                {
                    Page = page,
                    Priloha = priloha,
                };

                // The row is saved only when no link was found; an existing link is not saved
                // again.
                a.UpdateSmart();
            }
        }

        /// <summary>
        /// 
        /// Detach
        /// 
        /// </summary>
        public static void Detach(Page page, Priloha priloha)
        {
            // Find dereferences both arguments, so a null page or attachment throws here.
            var a = Find(page, priloha);
            // Nothing is done when the pair does not exist.
            if (a != null) a.Delete();
        }

        /// <summary>
        /// 
        /// Find
        /// 
        /// </summary>
        public static PagePriloha Find(Page page, Priloha priloha)
        {
            var dataSource = page.DataSource;
            // Only PageID goes into the query. The attachment match runs over the returned rows,
            // and if two rows hold the same pair, the first one wins.
            return dataSource.SelectWhere<PagePriloha, Int32>("PageID", page.ID, delegate(PagePriloha a) { return a.PageID; })
                .FirstOrDefault(a => a.PrilohaID == priloha.ID);
        }


        /// <summary>
        /// 
        /// Konstruktor
        /// 
        /// </summary>
        public PagePriloha(ME.EShop.Common.IDataManager dataSource) : base(dataSource)
        {
        }
 
        /// <summary>
        /// 
        /// Konstruktor
        /// 
        /// </summary>
        public PagePriloha(Page page, Priloha priloha, ME.EShop.Common.IDataManager dataSource) : base(dataSource)
        {
            // This sets only the IDs. Nothing is saved until UpdateSmart or Insert is called.
            Page = page;
            // A null page or attachment leaves its ID at 0.
            Priloha = priloha;
        }
    }
}
