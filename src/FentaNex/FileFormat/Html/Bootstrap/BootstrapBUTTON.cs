/*
 * Describes a Bootstrap-styled button as plain settings and turns them into a BUTTON element on
 * demand. CreateBUTTON maps ButtonStyle to its Bootstrap class string, passes it with the extra
 * Class to JoinCssClass, then copies the other settings onto a new BUTTON. OuterHTML builds a
 * fresh BUTTON on every read and returns its markup, so later changes to the settings show up in
 * the next read.
 */
using FentaNex.FileFormat.Css;
using FentaNex.FileFormat.Html.CodeGen;
using System;

namespace FentaNex.FileFormat.Html.Bootstrap
{
	public class BootstrapBUTTON
	{
		public string ID { get; set; }

		public string Name { get; set; }

		public string Class { get; set; }

		public string InnerText { get; set; }

		public string InnerHTML { get; set; }

		public bool Disabled { get; set; }

		/// <summary>
		/// Basic yields only "btn", with no colour variant class.
		/// </summary>
		public EButtonStyle ButtonStyle { get; set; } = EButtonStyle.Basic;

		public enum EButtonStyle
		{
			Basic,
			Default,
			Primary,
			Success,
			Info,
			Warning,
			Danger,
			Link
		}

		public BootstrapBUTTON(string strID)
		{
			ID = strID;
		}

		private static string GetButtonStyleClass(EButtonStyle style)
		{
			switch (style)
			{
				case EButtonStyle.Basic: return "btn";
				case EButtonStyle.Default: return "btn btn-default";
				case EButtonStyle.Primary: return "btn btn-primary";
				case EButtonStyle.Success: return "btn btn-success";
				case EButtonStyle.Info: return "btn btn-info";
				case EButtonStyle.Warning: return "btn btn-warning";
				case EButtonStyle.Danger: return "btn btn-danger";
				case EButtonStyle.Link: return "btn btn-link";
				// Reached only for values outside the declared members, such as an integer cast to
				// EButtonStyle.
				default: throw new NotImplementedException($"Neimplementovaný typ inputu: {style}");
			}
		}

		public BUTTON CreateBUTTON()
		{
			string btnClass = GetButtonStyleClass(ButtonStyle);
			btnClass = btnClass.JoinCssClass(this.Class);

			return
				new BUTTON(ID, null, null, null, null)
				{
					Name = this.Name,
					Class = btnClass,
					InnerText = this.InnerText,
					InnerHTML = InnerHTML,
					Disabled = this.Disabled
				};
		}

		public string OuterHTML
		{
			get
			{
				return CreateBUTTON().OuterHTML;
			}
		}
	}
}
