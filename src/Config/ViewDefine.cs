/*
 * Central table of UI colors for labels, buttons and several screens, kept both as hex strings for
 * rich-text tags and as Unity Color values built once during type initialization through
 * ColorUtil.HexToColor. ColorText wraps text in a color tag made from a hex string. The string
 * constants and the Color fields repeat the same literals separately, so changing a color means
 * editing both.
 */
using UnityEngine;
using RenvaNix.Util;
namespace Alice.Config
{
	public static class ViewDefine
	{
		/// <summary>
		/// Format pattern whose {0} takes a hex value without a leading '#', because the pattern
		/// already supplies it.
		/// </summary>
		public const string LabelColorTagOpen = "<color=#{0}>";

		public const string LabelColorTagClose = "</color>";

		public const string LabelWhiteColorHexidecimal = "E0D8CB";

		public const string LabelDarkBrownColorHexidecimal = "382F28";

		public const string LabelOrangeColorHexidecimal = "ffffcc";

		public const string LabelRedColorHexidecimal = "B42F00";

		public const string labelGoldColorHexidecimal = "e0ca81";

		public const string LabelBlueColorHexidecimal = "447573";

		private const string buttonEnableColorHexidecimal = "FFFFFFFF";

		private const string buttonDisableColorHexidecimal = "8B8B8BFF";

		private const string buttonLabelDisableColorHexidecimal = "636363FF";

		private const string BaseRedColorHexidecimal = "B42F00";

		private const string BaseDarkBrownColorHexidecimal = "382F28";

		public const string BbsDeleteTextColorHexidecimal = "8F806C";

		/// <summary>
		/// Unlike the Label constants, this value and the next two already start with '#', so
		/// passing them to ColorText would give a tag with two '#' characters.
		/// </summary>
		public const string GvgBattleMemberListBuffTextColor = "#a54410ff";

		public const string GvgBattleMemberListDebuffTextColor = "#51978aff";

		public const string BattleCallArtMemberNameColor = "#ff6600ff";

		public const string gachaRateBackgroundDisableColorHexidecimal = "2F2F2FCC";

		public const string gachaRateDisableColorHexidecimal = "2F2F2FFF";

		public const string museumGreyColorHexidecimal = "969696FF";

		public static readonly Color labelWhiteColor = ColorUtil.HexToColor("E0D8CB", byte.MaxValue);

		public static readonly Color labelDarkBrownColor = ColorUtil.HexToColor("382F28", byte.MaxValue);

		public static readonly Color labelOrangeColor = ColorUtil.HexToColor("ffffcc", byte.MaxValue);

		public static readonly Color labelRedColor = ColorUtil.HexToColor("B42F00", byte.MaxValue);

		public static readonly Color labelGoldColor = ColorUtil.HexToColor("e0ca81", byte.MaxValue);

		public static readonly Color labelblueColor = ColorUtil.HexToColor("447573", byte.MaxValue);

		public static readonly Color buttonEnableColor = ColorUtil.HexToColor("FFFFFFFF", byte.MaxValue);

		public static readonly Color buttonDisableColor = ColorUtil.HexToColor("8B8B8BFF", byte.MaxValue);

		public static readonly Color buttonLabelDisableColor = ColorUtil.HexToColor("636363FF", byte.MaxValue);

		public static readonly Color BaseRedColor = ColorUtil.HexToColor("B42F00", byte.MaxValue);

		public static readonly Color BaseDarkBrownColor = ColorUtil.HexToColor("382F28", byte.MaxValue);

		public static readonly Color gachaRateBackgroundDisableColor = ColorUtil.HexToColor("2F2F2FCC", 204);

		public static readonly Color gachaRateDisableColor = ColorUtil.HexToColor("2F2F2FFF", byte.MaxValue);

		public static readonly Color museumGreyColor = ColorUtil.HexToColor("969696FF", byte.MaxValue);

		/// <summary>
		/// Builds the open tag from hexColor, appends the text and then the fixed close tag, so
		/// ColorText("Hi", "B42F00") gives "&lt;color=#B42F00&gt;Hi&lt;/color&gt;". The close tag
		/// has no placeholder, so hexColor does not change it.
		/// </summary>
		public static string ColorText(string text, string hexColor)
		{
			string coloredText = string.Format("<color=#{0}>", hexColor);
			coloredText += text;
			return coloredText + string.Format("</color>", hexColor);
		}
	}
}
