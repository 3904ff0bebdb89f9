/*
 * Opens the editor form that matches whatever a Url record points at. RunForm reloads the url by
 * its ID, then switches on its type. Each LangSpec case opens the same form as its base case,
 * reaching the base entity through the LangSpec object. Only the Produkt, Clanek, Kategorie and
 * Priloha forms receive formCaller.
 */
using System;
using ME.EShop.DataEx;

namespace ME.Editor.Forms
{
    public class UrlForm
    {
        public static void RunForm(DataManagerCached dataSource, IClosingForm formCaller, Url url)
        {
            // A null url opens nothing and raises no error.
            if (url == null) return;

            // The switch reads the type and linked entity from the record returned by the data
            // source, not from the object the caller passed in.
            url = dataSource.SelectByID<Url>(url.ID);

            switch (url.UrlTyp.Typ)
            {
                case UrlType.EType.Page:
                {
                    // Page is the only case that uses a modeless form.
                    PageForm.RunFormModeless(dataSource, url.Page);
                    break;
                }
                // For example, a PageLangSpec url opens the editor of its parent Page, the same
                // form a Page url opens.
                case UrlType.EType.PageLangSpec:
                {
                    PageForm.RunFormModeless(dataSource, url.PageLangSpec.Page);
                    break;
                }
                case UrlType.EType.Produkt:
                {
                    ProduktForm.RunForm(dataSource, formCaller, url.Produkt);
                    break;
                }
                case UrlType.EType.ProduktLangSpec:
                {
                    ProduktForm.RunForm(dataSource, formCaller, url.ProduktLangSpec.Produkt);
                    break;
                }
                case UrlType.EType.Vyrobce:
                {
                    VyrobceForm.RunForm(dataSource, url.Vyrobce);
                    break;
                }
                case UrlType.EType.VyrobceLangSpec:
                {
                    VyrobceForm.RunForm(dataSource, url.VyrobceLangSpec.Vyrobce);
                    break;
                }
                case UrlType.EType.Clanek:
                {
                    ClanekForm.RunForm(dataSource, formCaller, url.Clanek);
                    break;
                }
                case UrlType.EType.ClanekLangSpec:
                {
                    ClanekForm.RunForm(dataSource, formCaller, url.ClanekLangSpec.Clanek);
                    break;
                }
                case UrlType.EType.Akce:
                {
                    // Form_Akce.Run takes the entity first and the data source second.
                    Form_Akce.Run(url.Akce, dataSource);
                    break;
                }
                case UrlType.EType.Kategorie:
                {
                    KategorieForm.RunForm(dataSource, formCaller, url.Kategorie);
                    break;
                }
                case UrlType.EType.KategorieLangSpec:
                {
                    KategorieForm.RunForm(dataSource, formCaller, url.KategorieLangSpec.Kategorie);
                    break;
                }
                case UrlType.EType.Priloha:
                {
                    // Priloha uses the edit entry point of its form.
                    PrilohaForm.RunFormEdit(dataSource, formCaller, url.Priloha);
                    break;
                }
                // Any type without a case throws, and the message includes the type's name.
                default: throw new Exception("Neznámý typ: " + url.UrlTyp.Typ.ToString());
            }
        }
    }
}
