using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
	/// <summary>
	/// 禁則処理付きのテキスト
	/// SetText keeps closing punctuation from starting a line: a word joiner (U+2060) is put before
	/// each such character, so the Text's wrapping never breaks in front of it.
	/// </summary>
	[RequireComponent(typeof(Text))]
	public class HyphenationTextComponent : MonoBehaviour
	{
		/// <summary> 行頭禁則文字 </summary>
		private const string noLineStartChars = "、。，．・：；？！ー～…‥」』）〕］｝〉》】,.:;?!)]}%";
		private const char wordJoiner = '\u2060';

		private Text text;

		public void SetText(string value)
		{
			if (text == null)
			{
				text = GetComponent<Text>();
			}
			text.text = Hyphenate(value);
		}

		private static string Hyphenate(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			StringBuilder builder = new StringBuilder(value.Length);
			for (int i = 0; i < value.Length; i++)
			{
				if (i > 0 && noLineStartChars.IndexOf(value[i]) >= 0 && value[i - 1] != '\n')
				{
					builder.Append(wordJoiner);
				}
				builder.Append(value[i]);
			}
			return builder.ToString();
		}
	}
}
