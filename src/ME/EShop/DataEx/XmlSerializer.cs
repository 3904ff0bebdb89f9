using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Text;
using FentaNex.FileFormat.Xml;

namespace ME.EShop.DataEx
{
	/// <summary>
	/// Writes objects into one UTF-8 XML file, each in a DataEx element under a single root; the
	/// file is completed only when Dispose runs.
	/// </summary>
	public class XmlSerializer : IDisposable
	{
		private System.Xml.XmlWriter wr;
		private bool disposedValue = false;

		public XmlSerializer(string strTargetPath)
		{
			var ws = new System.Xml.XmlWriterSettings() { Encoding = System.Text.Encoding.UTF8 };
			FentaNex.IO.Directory.CreateDirForFile(strTargetPath);
			wr = System.Xml.XmlWriter.Create(strTargetPath, ws);

			wr.StartDocument();
			// The root stays open until Dispose(true), so every WriteObject call must come before
			// Dispose.
			wr.StartElement("root");
		}

		public void WriteObject<T>(T obj) where T : class, IDataX<T>, new()
		{
			var type = typeof(T);
			var strType = type.FullName;

			wr.StartElement("DataEx");
			// Typ holds the full type name, e.g. class Foo in namespace A.B gives "A.B.Foo".
			wr.Attr("Typ", strType);

			// The object writes its own content through this serializer, inside the open DataEx
			// element.
			obj.Serialize(this);

			wr.EndElement();
		}

		#region IDisposable Support
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
				}

				// Only an explicit Dispose closes root and the file; the finalizer passes false
				// and leaves the writer untouched.
				if (disposing && wr != null)
				{
					wr.EndElement(); // root
					wr.EndDocument();
					wr.Close();
					wr = null;
				}

				disposedValue = true;
			}
		}

		~XmlSerializer()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
