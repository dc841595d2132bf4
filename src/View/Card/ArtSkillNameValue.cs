/*
 * Unity's Start calls the public Initialize once, and Initialize has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
	/// <summary>
	/// ArtSKILLスキル名前値
	/// </summary>
	public class ArtSkillNameValue : MonoBehaviour
	{
		private void Start()
		{
			Initialize();
		}

		// 初期化
		public void Initialize()
		{
		}
	}
}
