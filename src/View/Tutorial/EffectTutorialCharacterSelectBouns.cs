/*
 * Shows the outcome of the tutorial character choice. It maps a character master ID to a slot,
 * activates its own GameObject, leaves only that slot's character object active and writes that
 * slot's name into the result text.
 */
namespace Alice.View.Tutorial
{
    using UnityEngine;
    using UnityEngine.UI;

    public class EffectTutorialCharacterSelectBouns : MonoBehaviour
    {
        #region Serialize Field
        [Header("キャラクター(prefab)")]
        [SerializeField]
        private GameObject characterPrefab;

        [Header("キャラクターリスト")]
        [SerializeField]
        private GameObject[] characterPrefabList;

        [Header("キャラクター名リスト")]
        [SerializeField]
        private string[] characterNameList;

        [Header("キャラクター名")]
        [SerializeField]
        private Text characterSelectValueText;
        #endregion

        #region Public Method
        /// <summary>
        /// キャラクター表示
        /// </summary>
        /// <param name="characterMstId"> キャラクターのマスターID </param>
        public void SetEffectTutorialCharacterSelectView(int characterMstId)
        {
            // Stays -1 for any master ID without a case below, which makes the method stop early.
            int index = -1;

            //0: カイエル、1:チェルシー、2:ヘイグ、3:テベロス

            switch (characterMstId)
            {
                // Master IDs 1, 2, 3 and 5 map to slots 0 to 3; for example, ID 5 gives index 3,
                // so only characterPrefabList[3] stays active.
                case 1: //カイエル
                    index = 0;
                    break;
                case 2: //チェルシー
                    index = 1;
                    break;
                case 3: //ヘイグ
                    index = 2;
                    break;
                case 5: //テベロス
                    index = 3;
                    break;
            }

            // An unmapped ID only logs an error; the object is not activated and whatever was
            // shown before is left as it was.
            if (index < 0)
            {
                Debug.LogError("値が存在しません", this);
                return;
            }

            gameObject.SetActive(true);

            for (int i = 0; i < characterPrefabList.Length; i++)
            {
                characterPrefabList[i].SetActive(i == index);
                characterSelectValueText.text = "已決定為" + characterNameList[index] + "了。";
            }
        }
        #endregion

    }
}
