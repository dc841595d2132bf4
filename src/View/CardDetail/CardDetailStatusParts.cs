/*
 * Writes level, cost and attack/defence values into UI Text fields. Each setter logs an error
 * against this component and leaves its text unchanged when the input is missing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardDetail
{
    public class CardDetailStatusParts : MonoBehaviour
    {
        [SerializeField]
        private Text levelValueText = null;

        [SerializeField]
        private Text levelMaxValueText = null;

        [SerializeField]
        private Text costValueText = null;

        [SerializeField]
        private Text attackPowerValueText = null;

        [SerializeField]
        private Text defencePowerValueText = null;

        [SerializeField]
        private Text magicAttackPowerValueText = null;

        [SerializeField]
        private Text magicDefencePowerValueText = null;

        [SerializeField]
        private GameObject[] evolutionOnIconList = null;

        [SerializeField]
        private GameObject[] limitBreakOnIconList = null;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
        }

        public void SetCostValueText( string costValueString )
        {
            // Null is refused, while an empty string passes and clears the text.
            if( costValueString == null )
            {
                Debug.LogError( "次のLVまでの値が存在しない", this );
                return;
            }

            costValueText.text = costValueString;
        }

        public void SetLevelValueText( int levelValueNum, int levelMaxValueNum )
        {
            // Both numbers must be positive. For example, 5 and 40 write "5/" to the level text
            // and "40" to the max text, while 0 for either logs and writes neither.
            if( levelValueNum <= 0 || levelMaxValueNum <= 0 )
            {
                Debug.LogError( "値が存在しない", this );
                return;
            }

            levelValueText.text = levelValueNum + "/";
            levelMaxValueText.text = levelMaxValueNum.ToString(); 
        }

        public void SetAttackValueText( string attackValueString )
        {
            // Same null rule as the cost setter.
            if( attackValueString == null )
            {
                Debug.LogError( "物理攻撃値が存在しない", this );
                return;
            }

            attackPowerValueText.text = attackValueString;
        }

        public void SetDefenceValueText( string defenceValueString )
        {
            // Null is rejected, and any other string, even an empty one, is written as is.
            if( defenceValueString == null )
            {
                Debug.LogError( "物理防御値が存在しない", this );
                return;
            }

            defencePowerValueText.text = defenceValueString;
        }
    }
}
