using System.Windows.Forms;

namespace FentaNex.Windows.Forms
{
    public static class IDataObject_Extensions
    {
        /// <summary>
        /// The path of the first file dragged from the shell (Explorer), or null when the dragged
        /// data holds no file.
        /// </summary>
        public static string GetURL(this IDataObject data)
        {
            string[] arrFiles = data.GetData(DataFormats.FileDrop) as string[];
            if (arrFiles == null || arrFiles.Length == 0)
                return null;
            return arrFiles[0];
        }
    }
}
