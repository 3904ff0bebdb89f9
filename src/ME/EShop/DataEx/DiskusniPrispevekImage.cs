/*
 * Links a discussion post to an image as a DiskusniPrispevekImage row holding the two IDs. Besides
 * the row mapping (ReadFrom, SetValue, SetImportValue, SaveToDict, SqlToTextBuilder), the static
 * helpers start from a DiskusniPrispevek and use its DataSource. FindImages lists a post's links,
 * and Find picks the link for one image. Create adds a link only when Find returns none, and
 * Delete removes the link Find returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data.SqlClient;
using ME.DataGridEx;
using ME.EShop.Common;
using ME.EShop.Data;
using FentaNex.Sys;
using FentaNex.Net;
using FentaNex.Security.Cryptography;
using FentaNex.Data.Sql;
using FentaNex.Collections.Generic;
using FentaNex.Text;
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.JavaScript;
using FentaNex.Web;
using FentaNex.Drawing;


namespace ME.EShop.DataEx
{
	public class DiskusniPrispevekImage : BaseDataObjectEx<DiskusniPrispevekImage>
	{
		public const string TABLE_NAME = "DiskusniPrispevekImage";
		public override string DBTableName { get { return TABLE_NAME; } }
		
		public override void ReadFrom(SqlDataReader rd)
		{
			DiskusniPrispevekID = rd.GetInt32("DiskusniPrispevekID");
			ID = rd.GetInt32("ID");
			ImageID = rd.GetInt32("ImageID");
			ReadFromFinish();
		}

		public override void SetValue(string strName, object objValue)
		{
			switch (strName)
			{
				case "DiskusniPrispevekID":
					DiskusniPrispevekID = objValue.ToIntOrDefault();
					break;
				case "ID":
					ID = objValue.ToIntOrDefault();
					break;
				case "ImageID":
					ImageID = objValue.ToIntOrDefault();
					break;
			}
		}
		
		public const string SqlToTextBuilderHeader = "DiskusniPrispevekID;ID;ImageID";
		
		/// <summary>
		/// Both IDs pass through NullifyZero(true), and ID is added only when bSaveID is set.
		/// </summary>
		public override void SaveToDict(IDictionary<string, object> dict, bool bSaveID)
		{
			dict["DiskusniPrispevekID"] = DiskusniPrispevekID.NullifyZero(true);
			dict["ImageID"] = ImageID.NullifyZero(true);
			if (bSaveID)
				dict["ID"] = ID;
		}

		public static void SqlToTextBuilder(SqlDataReader rd, TextBuilder sb)
		{
			Utils.AddInt(rd["DiskusniPrispevekID"], sb);
			Utils.AddInt(rd["ID"], sb);
			Utils.AddInt(rd["ImageID"], sb);
		}
		
		public override void SetImportValue(string strName, string strValue)
		{
			switch (strName)
			{
				case "DiskusniPrispevekID":
					DiskusniPrispevekID = strValue.ToIntOrDefault();
					break;
				case "ID":
					ID = strValue.ToIntOrDefault();
					break;
				case "ImageID":
					ImageID = strValue.ToIntOrDefault();
					break;
			}
		}

		public static string[] DATA_MEMBER_NAMES = {"DiskusniPrispevekID", "ID", "ImageID"};
		public override string[] DataMemberNames { get { return DATA_MEMBER_NAMES; } }

		public virtual int DiskusniPrispevekID { get; set; }
		public virtual int ImageID { get; set; }

		/// <summary>
		/// The post is queried anew on every get, and assigning null stores 0.
		/// </summary>
		public virtual DiskusniPrispevek DiskusniPrispevek
		{
			get { return DataSource.SelectByID<DiskusniPrispevek>(DiskusniPrispevekID); }
			set { DiskusniPrispevekID = value?.ID ?? 0; }
		}
		public virtual ImageOriginal Image
		{
			get { return DataSource.SelectByID<ImageOriginal>(ImageID); }
			set { ImageID = value?.ID ?? 0; }
		}
		
		protected override bool IsEmptyRaw
		{
			get
			{
				// ID is left out, so a link holding only an ID counts as empty.
				return DiskusniPrispevekID.IsEmpty() && ImageID.IsEmpty();
			}
		}

		public override void CopyTo(DiskusniPrispevekImage a)
		{
			CopyToEx(a);
			
			a.DiskusniPrispevekID = DiskusniPrispevekID;
			a.ID = ID;
			a.ImageID = ImageID;
		}

		public override bool Equals(DiskusniPrispevekImage b) { return this.EqualsDataEx(b); }
		/// <summary>
		/// Two links are equal only when EqualsEx on the base passes and the ID, post ID and image
		/// ID all match.
		/// </summary>
		public override bool EqualsDataEx(DiskusniPrispevekImage b)
		{
			if (b == null) return false;
			if (!EqualsEx(b)) return false;
			
			if (DiskusniPrispevekID != b.DiskusniPrispevekID) return false;
			if (ID != b.ID) return false;
			if (ImageID != b.ImageID) return false;
			
			return true;
		}
			
		public static void Create(DiskusniPrispevek prisp, ImageOriginal image)
		{
			// Calling Create twice for the same post and image leaves a single row, because the
			// existing link is found first.
			DiskusniPrispevekImage dpImg = Find(prisp, image);
			if (dpImg != null)
				return; // se zaznamem je vse v poradku
			// The initializer goes through the navigation setters, which copy image.ID and
			// prisp.ID into ImageID and DiskusniPrispevekID before UpdateSmart saves the new row.
			dpImg = new DiskusniPrispevekImage(prisp.DataSource)
			{
				Image = image,
				DiskusniPrispevek = prisp
			};
			dpImg.UpdateSmart();
		}
	
		public static DiskusniPrispevekImage[] FindImages(DiskusniPrispevek prisp)
		{
			// Selects by DiskusniPrispevekID alone and returns every link of the post.
			return prisp.DataSource.SelectWhereArray<DiskusniPrispevekImage, int>
				("DiskusniPrispevekID", prisp.ID, a => a.DiskusniPrispevekID);
		}
		
		public static DiskusniPrispevekImage Find(DiskusniPrispevek prisp, ImageOriginal image)
		{
			 // Fetches all links of the post from the database, then filters by ImageID in memory.
			 // It returns null when the post has no link to that image, and only the first match
			 // when several exist.
			 return prisp.DataSource.SelectWhere<DiskusniPrispevekImage, int>("DiskusniPrispevekID", prisp.ID, a => a.DiskusniPrispevekID)
					.FirstOrDefault(a => a.ImageID == image.ID);
		}

		public static void Delete(DiskusniPrispevek prisp, ImageOriginal image)
		{
			// Nothing happens when no link exists, and only the first link Find returns is
			// deleted.
			DiskusniPrispevekImage dpImg = Find(prisp, image);
			if (dpImg != null)
				dpImg.DeleteSmart();
		}
		  
		public DiskusniPrispevekImage(IDataManager dataSource) : base(dataSource) { }
	}
}
