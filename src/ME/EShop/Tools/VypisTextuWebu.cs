/*
 * Produces one HTML report of the website's texts and opens it. CreateAll writes a title with the
 * site URL and then four sections in turn: menus, pages, products and articles. Each section has
 * its own method, and all of them write into one shared Writer, whose FinishDocument returns the
 * whole text. A section whose type has no records is left out, heading included. CreateAndShow
 * writes the result to a fixed file path and passes that path to ME.Ut.Misc.ShowByExtension.
 */
using System;
using System.Linq;
using System.IO;

using ME.Ut;
using ME.EShop.Common;
using ME.EShop.DataEx;
using ME.Html;

using FentaNex.Sys;

namespace ME.EShop.Tools
{
    public class VypisTextuWebu
    {
        private IDataManager DataSource { get; }

        /// <summary>
        /// Static entry point that builds a report over dataSource and shows it.
        /// </summary>
        public static void CreateAndShow(IDataManager dataSource)
        {
            VypisTextuWebu tw = new VypisTextuWebu(dataSource);
            tw.CreateAndShow();
        }

        public VypisTextuWebu(IDataManager dataSource)
        {
            this.DataSource = dataSource;
        }

        public void CreateAndShow()
        {
            // Every run writes to this same path.
            string filename = "C:/OUT/texty-webu.html";
            string data = this.CreateAll();
            FentaNex.IO.File.WriteAllText(filename, data);
            ME.Ut.Misc.ShowByExtension(filename);
        }

        public string CreateAll()
        {
            Writer w = new Writer();
            // StartDocument comes first and FinishDocument last, and the section writers only
            // append between them.
            w.StartDocument();
            w.WriteH1("Výpis textů webu " + DataSource.Status.WebURL_WithProtocol);

            WriteMenus(w);
            WritePages(w);
            WriteProdukty(w);
            WriteClanky(w);

            return w.FinishDocument();
        }

        private void WriteMenus(Writer wr)
        {
            Menu[] arrMenu = DataSource.SelectAll<Menu>().ToArray();
            // Menus are read fully into an array so that an empty result can skip the whole
            // section.
            if (arrMenu.Length == 0) return;

            wr.WriteH1("***** Menu *****");
            foreach (Menu m in arrMenu)
            {
                wr.WriteH2("Menu " + m.Nazev);
                // Each menu's tree is written starting from its root item at depth 1.
                WriteMenuItem(m.RootItem, 1, wr);
            }
        }

        private void WriteMenuItem(MenuItem item, int nDepth, Writer wr)
        {
            // Indents with four non-breaking spaces per level: the root at depth 1 gets 4, its
            // children get 8 and their children get 12.
            for (int a = 0; a < nDepth * 4; a++) wr.Write("&nbsp;");
            wr.WriteLine(item.Nazev);

            // Recurses depth-first through the children in KidsByPoradi order, so each item is
            // followed by its whole subtree.
            foreach (MenuItem i in item.KidsByPoradi) WriteMenuItem(i, nDepth + 1, wr);
        }

        private void WritePages(Writer wr)
        {
            Page[] arrPages = DataSource.SelectAll<Page>().ToArray();
            if (arrPages.Length == 0) return;

            wr.WriteH1("***** Stránky *****");
            foreach (Page p in arrPages)
            {
                // The name and URL are joined into the heading as raw HTML, with the URL serving
                // as both link target and link text.
                wr.WriteH2("Stránka: " + p.Nazev + " <a href=\"" + p.Url.AbsoluteURL + "\">" + p.Url.AbsoluteURL + "</a>");
                if (p.Title.IsNotEmpty())
                {
                    wr.WriteH3("Title");
                    wr.WriteLine(p.Title);
                }
                if (p.MetaDescription.IsNotEmpty())
                {
                    wr.WriteH3("Meta description");
                    wr.WriteLine(p.MetaDescription ?? "");
                }

                EditableContent[] arrEditableContents = p.Url.EditableContentsAll.ToArray();
                if (arrEditableContents.Length != 0)
                {
                    wr.WriteH3("Text");
                    foreach (EditableContent ec in arrEditableContents)
                    {
                        // Each editable content block of the page's URL is written as the HTML
                        // text its Doc returns, one after another under a single Text heading.
                        Doc d = ec.GetDoc();
                        string str = d.InnerTextAsHtml;
                        wr.WriteLine(str);
                    }
                }
            }
        }

        private void WriteProdukty(Writer wr)
        {
            Produkt[] arrProdukty = DataSource.SelectAll<Produkt>().ToArray();
            if (arrProdukty.Length == 0) return;

            wr.WriteH1("***** Produkty *****");
            foreach (Produkt pr in arrProdukty)
            {
                wr.WriteH2("Produkt: " + pr.Nazev + " <a href=\"" + pr.Url.AbsoluteURL + "\">" + pr.Url.AbsoluteURL + "</a>");
                if (pr.Title.IsNotEmpty())
                {
                    wr.WriteH3("Title");
                    wr.WriteLine(pr.Title);
                }
                if (pr.MetaDescription.IsNotEmpty())
                {
                    wr.WriteH3("Meta description");
                    wr.WriteLine(pr.MetaDescription ?? "");
                }

                EditableContent[] arrEditableContents = pr.Url.EditableContentsAll.ToArray();
                // The trimmed description is only tested; the untrimmed text goes through
                // Writer.ConvertCRLFtoPBR and is written. Products get their Popis part before the
                // Text part.
                if (pr.Popis.Trim().IsNotEmpty())
                {
                    wr.WriteH3("Popis");
                    string str = Writer.ConvertCRLFtoPBR(pr.Popis);
                    wr.WriteLine(str);
                }
                if (arrEditableContents.Length != 0)
                {
                    wr.WriteH3("Text");
                    foreach (EditableContent ec in arrEditableContents)
                    {
                        Doc d = ec.GetDoc();
                        string str = d.InnerTextAsHtml;
                        wr.WriteLine(str);
                    }
                }
            }
        }

        private void WriteClanky(Writer wr)
        {
            Clanek[] arrClanky = DataSource.SelectAll<Clanek>().ToArray();
            if (arrClanky.Length == 0) return;

            wr.WriteH1("***** Články *****");
            foreach (Clanek c in arrClanky)
            {
                wr.WriteH2("Článek: " + c.Nazev + " <a href=\"" + c.Url.AbsoluteURL + "\">" + c.Url.AbsoluteURL + "</a>");
                if (c.Title.IsNotEmpty())
                {
                    wr.WriteH3("Title");
                    wr.WriteLine(c.Title);
                }
                if (c.MetaDescription.IsNotEmpty())
                {
                    wr.WriteH3("Meta description");
                    wr.WriteLine(c.MetaDescription ?? "");
                }
                // Articles add an Anotace part after the meta description.
                if (c.Anotace.IsNotEmpty())
                {
                    wr.WriteH3("Anotace");
                    wr.WriteLine(c.Anotace);
                }

                EditableContent[] arrEditableContents = c.Url.EditableContentsAll.ToArray();
                if (arrEditableContents.Length != 0)
                {
                    wr.WriteH3("Text");
                    foreach (EditableContent ec in arrEditableContents)
                    {
                        Doc d = ec.GetDoc();
                        string str = d.InnerTextAsHtml;
                        wr.WriteLine(str);
                    }
                }
            }
        }
    }
}
