/*
 * Turns one JSON line object into its sentence ("line") and a list of WordObject entries from
 * "words", each with its text and its is_big and is_red flags; ParagraphObject builds one of these
 * per line.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

namespace Alice.Manager.Scenario
{
    /// <summary>
    /// 独り言テキスト処理クラス
    /// </summary>
	public class LineObject
	{
        /// <summary>
        /// 独り言一行の文章
        /// </summary>
		public string line;

        /// <summary>
        /// 独り言文章単語毎のデータリスト
        /// </summary>
		public List<WordObject> splitedWords = new List<WordObject>();

        /// <summary>
        /// ジェイソン情報を初期化
        /// </summary>
        /// <param name="line"></param>
		public LineObject(JSONObject line)
		{
			this.line = line.GetString("line");
			var splitedWordsJson = line.GetArray("words");
			// The sentence is set before this check, so a missing "words" array leaves the text in
			// place but an empty word list, with only an error logged.
			if (splitedWordsJson == null)
			{
				Debug.LogError("json error");
				return;
			}
			for (var i = 0; i < splitedWordsJson.Length; i++)
			{
				WordObject obj = new WordObject();
				obj.word = splitedWordsJson[i].Obj.GetString("word");
				obj.isBig = splitedWordsJson[i].Obj.GetBoolean("is_big");
				obj.isRed = splitedWordsJson[i].Obj.GetBoolean("is_red");

				splitedWords.Add(obj);
			}
		}
	}
}
