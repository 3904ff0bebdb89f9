/*
 * Tracks one image, taken from a registered image version, a web address or a local file, along
 * with its display size and its master size. Every setter clears the previous state first, which
 * disposes any held bitmap, and then records the URL and sizes. GetBitmapCopy opens the bitmap on
 * first use, from the master's image data when a version set it or from the file at URL otherwise.
 */
using System.Drawing;
using FentaNex.IO;
using FentaNex.Drawing;
using FentaNex.Net;
using ME.EShop.Common;
using FentaNex.Sys;

namespace ME.EShop.DataEx
{
public class ImageInfo
//====================
{
private IDataManager DataSource { get; }
//
public string URL { get; private set; }
public Size   ImageSize { get; private set; }
public Size   MasterImageSize { get; private set; }
//
private ImageOriginal  imageMaster;
private BitmapShell    bitmapShell;
//
public ImageInfo(IDataManager dataSource)
{
DataSource = dataSource;
// Default master size until an image is set; Clear does not reset it.
MasterImageSize = new Size(300, 200);
}

public void SetURLFitInnerFromImageVersion(string strURL, Size sizeOuterBox)
//===================
{
var version  = ImageOriginal.RegisterByURLFitInner_OnKlient(strURL, sizeOuterBox, DataSource);
SetImageVersion(strURL, version.RequestedSize, version);
}
//
public void SetURLExactSizeFromImageVersion(string strAbsoluteURL, Size size)
//===================
{
ImageVersion version = null;
// Only a zero width or height triggers a lookup of an existing version for the URL; otherwise, or
// when none is found, a new exact-size version is registered.
if (size.Width == 0 || size.Height == 0)
	version = ImageVersion.FindImageVersionForAbsoluteURL(strAbsoluteURL, DataSource);
if (version == null)
	version = ImageOriginal.RegisterByURLExactSize_OnKlient(strAbsoluteURL, size, DataSource);
// Takes the version's true size, not the size asked for.
SetImageVersion(strAbsoluteURL, version.TrueSize, version);
}

public void SetURL(string strURL, Size size)
//===================
{
Clear();
if (strURL.IsNotEmpty())
	{
	// HTTP and HTTPS addresses are downloaded; anything else is read as a local path.
	switch (Path.GetProtocolType(strURL))
		{
		case Path.ProtocolType.HTTP:
		case Path.ProtocolType.HTTPS:
			SetHttpURL(strURL);
			break;
		default:
			SetLocalFile(strURL);
			break;
		}
	// Runs after loading, so it fits the size just read from the bitmap; if the local file was
	// absent, ImageSize is still empty.
	SetNewImageSizeFit(size);
	}
}
//
public Bitmap GetBitmapCopy()
//============================
{
return GetBitmapShell().CreateBitmapCopy();
}

public void SetNewImageSizeFit(Size sizeToFit)
//===================
{
ImageSize = BitmapShell.ComputeFitInner(ImageSize, sizeToFit);
}
//------------------------------------------
private BitmapShell GetBitmapShell()
//==================
{
// Opened once and cached until Clear disposes it.
if (bitmapShell == null)
	{
	if (imageMaster != null)
		bitmapShell = BitmapShell.CreateFromBytes(imageMaster.GetImageData());
	else
		bitmapShell = BitmapShell.CreateFromFile(URL);
	}
return bitmapShell;
}

void SetImageVersion(string strURL, Size size, ImageVersion version)
//=================
{
Clear();
imageMaster = version == null ? null : version.Master;
URL = strURL;
ImageSize = size;
MasterImageSize = imageMaster.ImageSize;
}

void SetLocalFile(string strURL)
//=============
{
if (URL == strURL)
	return;
if (File.Exists(strURL))
	SetBitmap(BitmapShell.CreateFromFile(strURL), strURL);
}

void SetHttpURL(string strURL)
//=============
{
if (URL == strURL)
	return;
byte[] data = HttpClient.DownloadBytes(strURL);
SetBitmap(BitmapShell.CreateFromBytes(data), strURL);
}

void SetBitmap(BitmapShell bitmap, string strURL)
//=============
{
Clear();
bitmapShell = bitmap;
// A directly loaded image serves as its own master, so both sizes match.
ImageSize = bitmapShell.Size;
MasterImageSize = ImageSize;
URL = strURL;
}

void Clear()
//==========
{
URL = null;
imageMaster = null;
ImageSize = Size.Empty;
if (bitmapShell != null)
	{
	bitmapShell.Dispose();
	bitmapShell = null;
	}
}
} //cls
} //ns
