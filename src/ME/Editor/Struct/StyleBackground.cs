using System;
using System.Collections.Generic;
using System.Drawing;
using FentaNex.FileFormat.Html;
using FentaNex.IO;
using mshtml;
#if Classic
using FentaNex.Classic.Sys;
#else
using FentaNex.Sys;
#endif


namespace ME.Editor.Struct;


public class StyleBackground
{
  public TypeAttachment eAttachment;

  public Color? backColor;

  /// <summary>"null" means no image is defined, an empty string means empty image URI has to be shown. </summary>
  public string? strImageURI;

  public bool bURIMismatch;

  public TypeHorizPosition ePositionTypeX;

  public decimal dPositionX;

  public TypeVertPosition ePositionTypeY;

  public decimal dPositionY;

  public TypeRepeat eRepeat;

  #region Constructors

  public StyleBackground()
  {
    eAttachment = StyleBackground.TypeAttachment.Scroll;
    backColor = Color.Black;
    strImageURI = null;
    bURIMismatch = false;
    ePositionTypeX = StyleBackground.TypeHorizPosition.Left;
    dPositionX = decimal.Zero;
    ePositionTypeY = StyleBackground.TypeVertPosition.Top;
    dPositionY = decimal.Zero;
    eRepeat = StyleBackground.TypeRepeat.Repeat;
  }

  #endregion


  public void LoadDataFrom(List<IHTMLElement> arrElems)
  {
    bool bMismatchY;


    switch (FentaNex.FileFormat.Html.IHTMLElement_Extensions.GetCommonCurrentCssProperty(arrElems, ECssPropertyType.BackgroundAttachment).ToLowerSafe())
    {
      case null:
        eAttachment = StyleBackground.TypeAttachment.Undefined;
        break;
      case "scroll":
        eAttachment = StyleBackground.TypeAttachment.Scroll;
        break;
      case "fixed":
        eAttachment = StyleBackground.TypeAttachment.Fixed;
        break;
      default:
        eAttachment = StyleBackground.TypeAttachment.Scroll;
        System.Diagnostics.Debug.Assert(false);
        break;
    }

    // If there was a mismatch "GetCurrentCommonCssProperty" returned no value, thus the dialog cannot set the value of this. 
    // As a result the dialog will leave the value of this property untouched.
    backColor = ME.Editor.Colors.ColorHTMLToNETX(FentaNex.FileFormat.Html.IHTMLElement_Extensions.GetCommonCurrentCssProperty(arrElems, ECssPropertyType.BackgroundColor));

    strImageURI = FentaNex.FileFormat.Html.IHTMLElement_Extensions.GetCommonCurrentCssProperty(arrElems, ECssPropertyType.BackgroundImage, out bMismatchY);
    if ((strImageURI != null) && (strImageURI.ToLower() == "none"))
      strImageURI = null;
    strImageURI = FentaNex.IO.Path.PurifyPath(strImageURI);
    
    bURIMismatch = bMismatchY;


    // Temporary variable to store background pos. Needed for the mismatch-check.
    string? strPos = FentaNex.FileFormat.Html.IHTMLElement_Extensions.GetCommonCurrentCssProperty(arrElems, ECssPropertyType.BackgroundPositionY);
    switch (ME.Ut.Text.ToLower(strPos))
    {
      case null:
        ePositionTypeY = StyleBackground.TypeVertPosition.Undefined;
        break;
      case "top":
        ePositionTypeY = StyleBackground.TypeVertPosition.Top;
        break;
      case "center":
        ePositionTypeY = StyleBackground.TypeVertPosition.Center;
        break;
      case "bottom":
        ePositionTypeY = StyleBackground.TypeVertPosition.Bottom;
        break;
      default:
        (decimal dNum, string strUnit) = ME.Ut.Units.ReadNumberAndUnitDecimal(strPos);

        if (strUnit == "%")
        {
          if (dNum == decimal.Zero) ePositionTypeY = StyleBackground.TypeVertPosition.Top;
          else if (dNum == 50M) ePositionTypeY = StyleBackground.TypeVertPosition.Center;
          else if (dNum == 100M) ePositionTypeY = StyleBackground.TypeVertPosition.Bottom;
          else
          {
            ePositionTypeY = StyleBackground.TypeVertPosition.Percent;
            dPositionY = dNum;
          }
        }
        else
        {
          ePositionTypeY = StyleBackground.TypeVertPosition.MM;
          dPositionY = ME.Ut.Units.ConvertToUnit(dNum, strUnit, "mm"); // Unit has to be converted into millimeters.
        }
        break;
    }


    // Temporary variable to store background pos. Needed for the mismatch-check.
    string? strPosX = FentaNex.FileFormat.Html.IHTMLElement_Extensions.GetCommonCurrentCssProperty(arrElems, ECssPropertyType.BackgroundPositionX);
    switch (ME.Ut.Text.ToLower(strPosX))
    {
      case null:
        ePositionTypeX = StyleBackground.TypeHorizPosition.Undefined;
        break;
      case "left":
        ePositionTypeX = StyleBackground.TypeHorizPosition.Left;
        break;
      case "center":
        ePositionTypeX = StyleBackground.TypeHorizPosition.Center;
        break;
      case "right":
        ePositionTypeX = StyleBackground.TypeHorizPosition.Right;
        break;
      default:
        (decimal dNum, string strUnit) = ME.Ut.Units.ReadNumberAndUnitDecimal(strPosX);
        if (strUnit == "%")
        {
          if (dNum == decimal.Zero) ePositionTypeX = StyleBackground.TypeHorizPosition.Left;
          else if (dNum == 50M) ePositionTypeX = StyleBackground.TypeHorizPosition.Center;
          else if (dNum == 100M) ePositionTypeX = StyleBackground.TypeHorizPosition.Right;
          else
          {
            ePositionTypeX = StyleBackground.TypeHorizPosition.Percent;
            dPositionX = dNum;
          }
        }
        else
        {
          ePositionTypeX = StyleBackground.TypeHorizPosition.MM;
          dPositionX = ME.Ut.Units.ConvertToUnit(dNum, strUnit, "mm"); // Unit has to be converted into millimeters.
        }
        break;
    }

    string? strRepeat = FentaNex.FileFormat.Html.IHTMLElement_Extensions.GetCommonCurrentCssProperty(arrElems, ECssPropertyType.BackgroundRepeat);
    switch (ME.Ut.Text.ToLower(strRepeat))
    {
      case "repeat-x":
        eRepeat = StyleBackground.TypeRepeat.Repeat_X;
        break;
      case "repeat-y":
        eRepeat = StyleBackground.TypeRepeat.Repeat_Y;
        break;
      case "no-repeat":
        eRepeat = StyleBackground.TypeRepeat.NoRepeat;
        break;
      case "repeat":
      default:
        eRepeat = StyleBackground.TypeRepeat.Repeat;
        break;
    }
  }


  public void SaveDataTo(List<IHTMLElement> arrElems)
  {
    switch (eAttachment)
    {
      case StyleBackground.TypeAttachment.Scroll:
        // Write CSS-String
        FentaNex.FileFormat.Html.IHTMLElement_Extensions.SetCommonCssProperty(arrElems, ECssPropertyType.BackgroundAttachment, "scroll");
        break;
      case StyleBackground.TypeAttachment.Fixed:
        // Write CSS-String
        FentaNex.FileFormat.Html.IHTMLElement_Extensions.SetCommonCssProperty(arrElems, ECssPropertyType.BackgroundAttachment, "fixed");
        break;
      case StyleBackground.TypeAttachment.Undefined:
        break;
      default:
        System.Diagnostics.Debug.Assert(false);
        break;
    }
    // Write CSS-String
    string? strColor = ME.Editor.Colors.ColorNETToHTML(backColor);
    FentaNex.FileFormat.Html.IHTMLElement_Extensions.SetCommonCssProperty(arrElems, ECssPropertyType.BackgroundColor, strColor);

    // If there was a mismatch "GetCurrentCommonCssProperty" returned no value, thus the dialog cannot set the value of this. 
    // As a result the dialog will leave the value of this property untouched.
    if (ME.Ut.Text.IsNotEmpty(strImageURI) || bURIMismatch == false)
    { // Write CSS-String
      FentaNex.FileFormat.Html.IHTMLElement_Extensions.SetCommonCssProperty(arrElems, ECssPropertyType.BackgroundImage, strImageURI != null ? FentaNex.IO.Path.MakeCssUrl(strImageURI) : "none"); 
    }

    // Write CSS-String
    string strPosition;

    strPosition = "";
    switch (ePositionTypeX)
    {
      case StyleBackground.TypeHorizPosition.Left:
        strPosition = "left";
        break;
      case StyleBackground.TypeHorizPosition.Center:
        strPosition = "center";
        break;
      case StyleBackground.TypeHorizPosition.Right:
        strPosition = "right";
        break;
      case StyleBackground.TypeHorizPosition.Percent:
        strPosition = Convert.ToString(dPositionX, System.Globalization.CultureInfo.InvariantCulture) + "%";
        break;
      case StyleBackground.TypeHorizPosition.MM:
        strPosition = Convert.ToString(dPositionX, System.Globalization.CultureInfo.InvariantCulture) + "mm";
        break;
      case StyleBackground.TypeHorizPosition.Undefined:
        break;
      default:
        System.Diagnostics.Debug.Assert(false);
        break;
    }
    if (ePositionTypeX != StyleBackground.TypeHorizPosition.Undefined) FentaNex.FileFormat.Html.IHTMLElement_Extensions.SetCommonCssProperty(arrElems, ECssPropertyType.BackgroundPositionX, strPosition);

    strPosition = "";
    switch (ePositionTypeY)
    {
      case StyleBackground.TypeVertPosition.Top:
        strPosition = "top";
        break;
      case StyleBackground.TypeVertPosition.Center:
        strPosition = "center";
        break;
      case StyleBackground.TypeVertPosition.Bottom:
        strPosition = "bottom";
        break;
      case StyleBackground.TypeVertPosition.Percent:
        strPosition = Convert.ToString(dPositionY, System.Globalization.CultureInfo.InvariantCulture) + "%";
        break;
      case StyleBackground.TypeVertPosition.MM:
        strPosition = Convert.ToString(dPositionY, System.Globalization.CultureInfo.InvariantCulture) + "mm";
        break;
      case StyleBackground.TypeVertPosition.Undefined:
        break;
      default:
        System.Diagnostics.Debug.Assert(false);
        break;
    }
    if (ePositionTypeY != StyleBackground.TypeVertPosition.Undefined) FentaNex.FileFormat.Html.IHTMLElement_Extensions.SetCommonCssProperty(arrElems, ECssPropertyType.BackgroundPositionY, strPosition);


    // Write CSS-String (repeat is never undefined).
    string? strRepeat = null;
    switch (eRepeat)
    {
      case StyleBackground.TypeRepeat.Repeat:
        strRepeat = "repeat";
        break;
      case StyleBackground.TypeRepeat.Repeat_X:
        strRepeat = "repeat-x";
        break;
      case StyleBackground.TypeRepeat.Repeat_Y:
        strRepeat = "repeat-y";
        break;
      case StyleBackground.TypeRepeat.NoRepeat:
        strRepeat = "no-repeat";
        break;
    }
    if (eRepeat != StyleBackground.TypeRepeat.Undefined) FentaNex.FileFormat.Html.IHTMLElement_Extensions.SetCommonCssProperty(arrElems, ECssPropertyType.BackgroundRepeat, strRepeat);
  }


  #region enums/structs

  public enum TypeAttachment
  {
    Undefined = -1,
    Scroll = 0,
    Fixed = 1,
  }

  public enum TypeHorizPosition
  {
    Undefined = -1,
    Left = 0,
    Center = 1,
    Right = 2,
    Percent = 3,
    MM = 4,
  }

  public enum TypeVertPosition
  {
    Undefined = -1,
    Top = 0,
    Center = 1,
    Bottom = 2,
    Percent = 3,
    MM = 4,
  }

  public enum TypeRepeat
  {
    Undefined = -1,
    Repeat = 0,
    Repeat_X = 1,
    Repeat_Y = 2,
    NoRepeat = 3,
  }

  #endregion //    public enum TypeRepeat
}
