using FentaNex.Sys;
using FentaNex.IO;

namespace FentaNex.Web
{
	public static class MimeTypeUtils
	{
		/// <summary>
		/// Empty, whitespace or a lone dot yields null; any other value must start with a dot or an
		/// exception is thrown, so "png" throws while ".png" works.
		/// </summary>
		public static EMimeType? FileExtensionToEnum(string strFileExt)
		{
			if(strFileExt.IsEmptyTrim() || strFileExt == ".") return null;
			if(!strFileExt.StartsWith(".")) throw new System.Exception("Přípona musí začínat tečkou");

			// Compared in lower case, so ".PNG" and ".png" give the same result.
			switch(strFileExt.ToLowerSafe())
			{
				case ".bmp":		return EMimeType.BMP;
				case ".css":		return EMimeType.CSS;
				case ".doc":		return EMimeType.DOC;
				case ".docx":		return EMimeType.DOCX;
				case ".flash":		return EMimeType.Flash;
				case ".gif":		return EMimeType.GIF;
				case ".eot":		return EMimeType.EOT;
				case ".ico":		return EMimeType.ICO;
				case ".html":		return EMimeType.HTML;
				// Both spellings map to JPEG.
				case ".jpg":		return EMimeType.JPEG;
				case ".jpeg":		return EMimeType.JPEG;
				case ".js":			return EMimeType.Javascript;
				case ".json":		return EMimeType.JSON;
				case ".midi":		return EMimeType.Midi;
				case ".pdf":		return EMimeType.PDF;
				case ".rtf":		return EMimeType.RTF;
				case ".png":		return EMimeType.PNG;
				case ".txt":		return EMimeType.Text;
				case ".xls":		return EMimeType.XLS;
				case ".xlsx":		return EMimeType.XLSX;
				case ".xml":		return EMimeType.XML;
				case ".zip":		return EMimeType.ZIP;
				case ".asf":		return EMimeType.ASF;
				case ".avi":		return EMimeType.AVI;
				case ".dotx":		return EMimeType.DOTX;
				case ".mpeg":		return EMimeType.MPEG;
				case ".otf":		return EMimeType.OTF;
				case ".ttf":		return EMimeType.TTF;
				case ".woff":		return EMimeType.WOFF;
				case ".woff2":		return EMimeType.WOFF2;      
				case ".xltx":		return EMimeType.XLTX;
				case ".xlam":		return EMimeType.XLAM;   
				case ".xlsb":		return EMimeType.XLSB;  
				case ".xlsm":		return EMimeType.XLSM;   
				case ".wav":		return EMimeType.WAV;
				case ".wmv":		return EMimeType.WMV;
				case ".map":		return EMimeType.MAP;
				case ".svg":		return EMimeType.SVG;
				case ".mp4":		return EMimeType.MP4;
				case ".webm":		return EMimeType.WEBM;
				case ".ogv":		return EMimeType.OGV;
				case ".exe":		return EMimeType.EXE;
				// Unknown extensions give null rather than throwing, unlike the string-to-enum
				// conversion.
				default:			return null;
			}
		}

		/// <summary>
		/// Content signature wins over the file name; the extension is used only when the bytes are
		/// not recognised.
		/// </summary>
		public static EMimeType? DetectMimeTypeFromBytesOrFileName(byte[] arrBinary, string strFileName)
		{
			EMimeType? exMimeType = DetectMimeTypeFromBytes(arrBinary);
			if(exMimeType == null)
			{
				// A name with no extension gives an empty string, which FileExtensionToEnum turns
				// into null.
				string strExtension = Path.GetExtension(strFileName);
				exMimeType = FileExtensionToEnum(strExtension);
			}
			return exMimeType;
		}

		/// <summary>
		/// http://stackoverflow.com/questions/9475324/how-can-i-detect-the-file-type-using-c-sharp
		/// </summary>
		/// <returns></returns>
		public static EMimeType? DetectMimeTypeFromBytes(byte[] arrBinary)
		{
			//This image will read the binary file data to
			//check what is the file type of the unknown
			//file this will detect the following file
			//types .bmp,.jpg,.gif and .png file types

			//REMEMBER the size of the file need to be greater than 20
			if(arrBinary.Length > 20)
			{
				//Checks if it is JPG
				//Assigns bytes to look for..
				if(arrBinary[6] == 74 && arrBinary[7] == 70
				   && arrBinary[8] == 73 && arrBinary[9] == 70)
				{
					return EMimeType.JPEG;
				}
				else if(arrBinary[6] == 69 && arrBinary[7] == 120
						&& arrBinary[8] == 105 && arrBinary[9] == 102)
				{
					// EXIF
					return EMimeType.JPEG;
				}
				//Checks if it is PNG
				//Assigns bytes to look for..
				else if(arrBinary[0] == 137 && arrBinary[1] == 80
						&& arrBinary[2] == 78 && arrBinary[3] == 71)
				{
					return EMimeType.PNG;
				}
				//Checks if it is GIF
				//Assigns bytes to look for..
				else if(arrBinary[0] == 71 && arrBinary[1] == 73 && arrBinary[2] == 70
						&& arrBinary[3] == 56)
				{
					return EMimeType.GIF;
				}

				//Checks if it is a BMP
				//Assigns bytes to look for..
				else if(arrBinary[0] == 66 && arrBinary[1] == 77)
				{
					return EMimeType.BMP;
				}
				//If the file selected was none of the above or
				//if it is below 20 bytes then file type is unrecognisable
				else return null;
			}
			else return null;
		}
	}
}
