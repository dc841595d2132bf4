/*
 * Maps each TextColor to a Color32 and to an HTML hex string, and gives a format string that wraps
 * text in a rich-text color tag. The two switches are kept separately, so a color's RGB and hex
 * values must be edited together.
 */
using UnityEngine;

namespace Alice.Config
{
	public static class TextColorConfig
	{
		public enum TextColor
		{
			White,
			Gray,
			Black,
			LightBlue,
			Blue,
			Red,
			Navy,
			Yellow,
			Orange,
			RedBrown,
			MyPageBlue,
			BadgeYellow,
			Pink,
			DeepPink,
			Brown,
			Beige,
			Cream,
		}

		/// <summary>
		/// {0} takes a color such as GetHtmlColor's result and {1} the text: string.Format with
		/// "#ef0000" and "Hi" gives &lt;color=#ef0000&gt;Hi&lt;/color&gt;.
		/// </summary>
		public const string TextInlineColor = "<color={0}>{1}</color>";

		public static Color32 GetRgbColor(TextColor tc)
		{
			// Alpha is 255 in every case, so all colors are fully opaque; any value without its
			// own case falls to the default white.
			switch (tc)
			{
				case TextColor.White:
					return new Color32(255, 255, 255, 255);                    
				case TextColor.Gray:
					return new Color32(168, 168, 168, 255);
				case TextColor.Black:
					return new Color32(56, 47, 40, 255);
				case TextColor.LightBlue:
					return new Color32(193, 231, 255, 255); 
				case TextColor.Blue:
					return new Color32(0, 98, 218, 255); 
				case TextColor.Red:
					return new Color32(239, 0, 0, 255); 
				case TextColor.Navy:
					return new Color32(0, 34, 105, 255); 
				case TextColor.Yellow:
					return new Color32(255, 246, 0, 255); 
				case TextColor.Orange:
					return new Color32(255, 126, 0, 255);
				case TextColor.RedBrown:
					return new Color32(87, 20, 58, 255);
				case TextColor.MyPageBlue:
					return new Color32(0, 92, 163, 255);
				case TextColor.BadgeYellow:
					return new Color32(255, 228, 0, 255);
				case TextColor.Pink:
					return new Color32(255,168,223, 255);
				case TextColor.Brown:
					return new Color32(180,47,0, 255);
				case TextColor.Beige:
					return new Color32(160, 148, 131, 255);
				case TextColor.Cream:
					return new Color32(224, 216, 203, 255);
				default:
					return new Color32(255, 255, 255, 255);
			}
		}

		public static string GetHtmlColor(TextColor tc)
		{
			// Hex digits match the RGB values above, for example Gray 168 is a8 and Orange
			// 255,126,0 is ff7e00; values without a case here return #ffffff.
			switch (tc)
			{
				case TextColor.White:
					return "#ffffff";
				case TextColor.Gray:
					return "#a8a8a8";
				case TextColor.LightBlue:
					return "#c1e7ff";
				case TextColor.Blue:
					return "#0062da";
				case TextColor.Red:
					return "#ef0000";
				case TextColor.Navy:
					return "#002269";
				case TextColor.Yellow:
					return "#fff600";
				case TextColor.Orange:
					return "#ff7e00";
				case TextColor.RedBrown:
					return "#57143a";
				case TextColor.MyPageBlue:
					return "#005ca3";
				case TextColor.BadgeYellow:
					return "#ffe400";
				case TextColor.Pink:
					return "#ffa8df";
				case TextColor.DeepPink:
					return "#f32570";
				default:
					return "#ffffff";
			}
		}
    }
}
