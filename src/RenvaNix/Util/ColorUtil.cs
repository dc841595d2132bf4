using System;
using System.Collections;
using System.Globalization;
using Aries.Coroutines;
using UnityEngine;
using UnityEngine.UI;

namespace RenvaNix.Util
{
	/// <summary>
	/// Color helpers: hex parsing, alpha, and fades run as coroutines.
	/// </summary>
	public static class ColorUtil
	{
		/// <summary>
		/// "RRGGBB" or "RRGGBBAA" (a leading '#' is allowed). Six digits take the given alpha;
		/// eight digits carry their own.
		/// </summary>
		public static Color HexToColor(string hex, byte alpha)
		{
			hex = hex.TrimStart('#');
			byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
			byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
			byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
			byte a = hex.Length >= 8 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) : alpha;
			return new Color32(r, g, b, a);
		}

		public static void SetAlpha(Graphic graphic, float alpha)
		{
			if (graphic == null) return;
			var color = graphic.color;
			color.a = alpha;
			graphic.color = color;
		}

		/// <summary>
		/// After delay seconds, moves the color from one value to the other over duration seconds
		/// (scaled time), handing each step to setColor.
		/// </summary>
		public static IEnumerator FadeAction(Action<Color> setColor, Color from, Color to, float delay, float duration)
		{
			setColor(from);
			if (0f < delay)
			{
				yield return new WaitForSeconds(delay);
			}
			float elapsed = 0f;
			while (elapsed < duration)
			{
				setColor(Color.Lerp(from, to, elapsed / duration));
				yield return null;
				elapsed += Time.deltaTime;
			}
			setColor(to);
		}

		/// <summary>
		/// Fades every Graphic under the object (itself included) to transparent.
		/// </summary>
		public static void FadeOutAll(GameObject target, float duration = 0.3f)
		{
			if (target == null) return;
			foreach (var graphic in target.GetComponentsInChildren<Graphic>(true))
			{
				var g = graphic;
				var from = g.color;
				var to = from;
				to.a = 0f;
				AriesCoroutine.Process(FadeAction(color => { if (g != null) g.color = color; }, from, to, 0f, duration));
			}
		}
	}
}
