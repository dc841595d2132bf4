/*
 * Parses a monologue screen's JSON. background.color gives an RGB Color, and background.position
 * gives a list of Vector2 points. Each entry of monologue.paragraphs becomes a ParagraphObject,
 * which in turn builds its LineObjects and their WordObjects.
 */
using System.Collections.Generic;
using Aries.Common;
using Boomlagoon.JSON;
using UnityEngine;

namespace Alice.Manager.Scenario
{
	/// <summary>
	/// 独り言テキストオブジェクト
	/// </summary>
	public class MonologueText
	{
		/// <summary>
		/// 背景色
		/// </summary>
		public Color backgroundColor;
		/// <summary>
		/// 背景グレーのポジション
		/// </summary>
		public List<Vector2> backgroundPosition = new List<Vector2>();

		/// <summary>
		/// 段落段落の文章
		/// </summary>
		public List<ParagraphObject> paragraphList = new List<ParagraphObject>();

		/// <summary>
		/// ジェイソン情報を初期化
		/// </summary>
		/// <param name="dataJson"></param>
		public MonologueText(JSONObject dataJson)
		{
			var colorJson = dataJson.GetObject("background").GetObject("color");
			// Only r, g and b are read, and Unity's three-argument Color constructor sets alpha to
			// 1; each JSON number is narrowed from double to float.
			backgroundColor = new Color((float) colorJson.GetNumber("r"), (float)colorJson.GetNumber("g"), (float)colorJson.GetNumber("b"));

			var position = dataJson.GetObject("background").GetArray("position");
			var paragraphs = dataJson.GetObject("monologue").GetArray("paragraphs");
			foreach (var paragraph in paragraphs)
			{
				ParagraphObject obj = new ParagraphObject(paragraph.Obj);
				paragraphList.Add(obj);
			}

			// Positions keep the JSON array order, so index i of backgroundPosition matches entry
			// i of the array.
			foreach (var jsonValue in position)
			{
				var pos = new Vector2();
				pos.x = (float) jsonValue.Obj.GetNumber("x");
				pos.y = (float) jsonValue.Obj.GetNumber("y");

				backgroundPosition.Add(pos);
			}
		}
	}
}
