/*
 * Reads a paragraph's "lines" array into two parallel lists: the raw sentence strings, and a
 * LineObject per entry built from the same JSON object.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

namespace Alice.Manager.Scenario
{
	/// <summary>
	/// 段落クラス
	/// </summary>
	public class ParagraphObject
	{
		/// <summary>
		/// 段落の行数
		/// </summary>
		public List<string> lines = new List<string>();

		public List<LineObject> lineObjs = new List<LineObject>();
		
		/// <summary>
		/// ジェイソン情報を初期化
		/// </summary>
		/// <param name="paragraph"></param>
		public ParagraphObject(JSONObject paragraph)
		{
			var lines = paragraph.GetArray("lines");
			// Without a "lines" array both lists stay empty and only an error is logged.
			if (lines == null)
			{
				Debug.LogError("json error");
				return;
			}
			for (var i = 0; i < lines.Length; i++)
			{
				this.lines.Add(lines[i].Obj.GetString("line"));
				LineObject obj = new LineObject(lines[i].Obj);
				lineObjs.Add(obj);
			}
		}
	}
}
