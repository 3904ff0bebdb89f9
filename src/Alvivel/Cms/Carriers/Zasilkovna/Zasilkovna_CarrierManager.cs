using System;

namespace Alvivel.Cms.Carriers.Zasilkovna
{
    internal class Zasilkovna_CarrierManager : Interfaces.Cms.Carriers.BO.ICarrierManager
    {
        /// <summary>
        /// Maps a path relative to the site root to a file path on disk.
        /// </summary>
        private readonly Func<string, string> _funGetGlmPath;

        public Zasilkovna_CarrierManager(Func<string, string> funGetGlmPath)
        {
            // A null mapper is rejected here so that the widget code can never fail later on a
            // null delegate.
            _funGetGlmPath = funGetGlmPath ?? throw new ArgumentNullException(nameof(funGetGlmPath));
        }

        // User visible name of the carrier
        public string UserName => "Zásilkovna";

        // Unique fixed identifier of the carrier (string)
        public string UniqueIdentifier => "Zasilkovna";

        // Relative path to the carrier icon
        public string CarrierTypeIconPath => "/glm/module/eshop/icons/zasilkovna.png";

        // Whether the carrier needs an interface to pick the address
        public bool NeedsAddressPickingWidget => true;

        // Can deliver to any country (or select special options)
        public bool DeliversAbroad => false;

        // The path to the special delivery address picking interface.
        // Only set if the carrier delivers abroad.
        public string PickingSpecialDeliveryAddessPath => null;

        public bool DeliversToCountry(string ISO_Code_A2)
        {
            // The match is exact and case-sensitive: only "CZ" is accepted, so "cz", null or an
            // empty string all return false.
            switch (ISO_Code_A2)
            {
                case "CZ":
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        // Get the final picking interface for the address (markup)
        public string GetWidgetCodeForHtmlBody()
        {
            string scriptFilePath = "/glm/internal/Eshop/ProduktDetail/zasilkovna-widget.js";
            string scriptFile_GlobalFilePath = _funGetGlmPath(scriptFilePath);
            // The script is read from disk on every call, so a missing or unreadable file throws
            // here rather than at construction.
            return System.IO.File.ReadAllText(scriptFile_GlobalFilePath);
        }

        // Get additional sources (stylesheets) which need to be loaded when
        // preparing the widget in html header
        public string[] GetWidgetHeaderCssUrls()
        {
            // No extra stylesheets are needed; an empty array is returned rather than null.
            return new string[] { };
        }

        // Get additional sources (scripts) which need to be loaded when
        // preparing the widget in html header
        public string[] GetWidgetHeaderScriptUrls()
        {
            return new string[] { };
        }
    }
}
