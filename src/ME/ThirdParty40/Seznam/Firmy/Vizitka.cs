/*
 * Fetches the given URL and then a fixed firmy.cz listing page through BrowserForm.GetHTML with
 * 3000, and discards both results.
 */
namespace ME.ThirdParty40.Seznam.Firmy
{
    public class Vizitka
    {
        public void LoadFromURL(string strURL)
        {
            ME.ThirdParty40.Browser.BrowserForm.GetHTML(strURL, 3000);
            ME.ThirdParty40.Browser.BrowserForm.GetHTML("http://www.firmy.cz/#!/Remesla-a-sluzby/Fotograficke-sluzby/Fotoateliery/kraj-pardubicky", 3000);
        }
    }
}
