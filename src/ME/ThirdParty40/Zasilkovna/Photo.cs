/*
 * Keeps the thumbnail and normal image strings that Load reads from one photo element; Branch.Load
 * calls it once per photo.
 */
using System.Xml;
using FentaNex.FileFormat.Xml;

namespace ME.ThirdParty40.Zasilkovna
{
    public class Photo
    {
        public string Thumbnail { get; set; }
        public string Normal { get; set; }

        internal void Load(XmlElement elem)
        {
            Thumbnail = elem["thumbnail"].InnerString();
            Normal = elem["normal"].InnerString();
        }
    }
}
