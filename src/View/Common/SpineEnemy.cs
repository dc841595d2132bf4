using Alice.Config.Battle;
using UnityEngine;

namespace Alice.View.Common
{
	/// <summary>
	/// Put on an enemy's Spine object: holds its mode and attribute, and tints its material with
	/// the color set for the attribute (rare enemies of the cleaning mode use rareColor).
	/// </summary>
	public class SpineEnemy : MonoBehaviour
	{
		private const string shaderColorPropertyName = "_Color";

		[SerializeField] private int modeType;

		[SerializeField] private BattleConfig.AttributeType attribute;

		[SerializeField] private Renderer spineRenderer;

		/// <summary>
		/// 属性ごとの色 (index = attribute value: Void, Fire, Water, Wind)
		/// </summary>
		[SerializeField] private Color[] attributeColors = new Color[0];

		/// <summary>
		/// レア敵の色
		/// </summary>
		[SerializeField] private Color rareColor = Color.white;

		public int ModeType
		{
			get { return modeType; }
		}

		public BattleConfig.AttributeType Attribute
		{
			get { return attribute; }
		}

		/// <summary>
		/// SP回復モードの色設定
		/// </summary>
		public void SetColorTypeForSp(BattleConfig.AttributeType attributeType)
		{
			attribute = attributeType;
			SetColor(GetAttributeColor(attributeType));
		}

		/// <summary>
		/// オソウジの色設定
		/// </summary>
		public void SetColorTypeForClean(BattleConfig.AttributeType attributeType, bool isRare)
		{
			attribute = attributeType;
			SetColor(isRare ? rareColor : GetAttributeColor(attributeType));
		}

		private Color GetAttributeColor(BattleConfig.AttributeType attributeType)
		{
			int index = (int)attributeType;
			return index >= 0 && index < attributeColors.Length ? attributeColors[index] : Color.white;
		}

		private void SetColor(Color color)
		{
			Renderer target = spineRenderer != null ? spineRenderer : GetComponent<Renderer>();
			if (target == null)
			{
				return;
			}
			target.material.SetColor(shaderColorPropertyName, color);
		}
	}
}
