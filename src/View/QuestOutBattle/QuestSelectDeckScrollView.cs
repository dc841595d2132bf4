/*
 * Builds the deck selection scroll content. SetInitializeView instantiates one QuestSelectDeckList
 * row per deck under content in list order, then one create-new-deck button unless isMaxDeckCount
 * is set. Each row is remembered in deckList so that GetDeckListNum can turn a row index into that
 * row's stored deck id.
 */
using UnityEngine;
using System.Collections.Generic;
using Alice.Model.Deck;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestSelectDeckScrollView : MonoBehaviour
    {
        [SerializeField] GameObject startOnButton; // 出撃ボタンオン
        [SerializeField] GameObject startOffButton; // 出撃ボタンオフ
        [SerializeField] GameObject selectDeckList; // デックリスト
        [SerializeField] GameObject content; // コンテント
        [SerializeField] GameObject createNewDeckButton; // 新デック作成
        /// <summary>
        /// Only appended to: SetInitializeView adds rows and nothing in this class removes or
        /// destroys them.
        /// </summary>
        List<GameObject> deckList = new List<GameObject>();

        public void SetInitializeView(List<DeckModel> deckModelList
        , List<AliceQuestAreaGroupMstModel> questAreaGroupMstModelList
        , List<QuestUnitCardBonusRewardModel> questUnitCardBonusRewardModelList
        , bool isMaxDeckCount = false)
        {
            // The loop runs Count+1 times, and the extra final pass is the slot for the create
            // button. For example, with 3 decks, i=0..2 make rows and i=3 adds the button only
            // when isMaxDeckCount is false.
            for (int i = 0; i < deckModelList.Count + 1; i++)
            {
                if (i < deckModelList.Count)
                {
                    // デットをリストに追加.
                    GameObject selectDeckobj = Instantiate(selectDeckList);
                    // worldPositionStays false keeps the prefab's local layout relative to content
                    // instead of preserving its world position.
                    selectDeckobj.transform.SetParent(content.transform, false);
                    // リストに追加.
                    deckList.Add(selectDeckobj);

                    QuestSelectDeckList AreaSelectDeckList = selectDeckobj.GetComponent<QuestSelectDeckList>();
                    AreaSelectDeckList.SetDeckData(deckModelList[i]
                    , questAreaGroupMstModelList
                    , questUnitCardBonusRewardModelList
                    );
                }
                else if (!isMaxDeckCount)
                {
                    GameObject createNewDeckbtn = Instantiate(createNewDeckButton);
                    createNewDeckbtn.transform.SetParent(content.transform, false);
                }
            }

        }

        /// <summary>
        /// 選ばれたデッキのdeckDataIdを取得する.
        /// </summary>
        /// <returns></returns>
        public int GetDeckListNum(int index)
        {
            // 戻り値currentDeckListNum初期化.
            int currentDeckListNum = 0;
            // An index equal to deckList.Count (the create button's slot) or larger returns 0
            // rather than an id.
            if (index < deckList.Count)
            {
                // QuestSelectDeckListコンポーネント取得.
                QuestSelectDeckList questSelectDeckList = deckList[index].GetComponent<QuestSelectDeckList>();
                // 作成したデックのデックIDを割り当てる.
                currentDeckListNum = questSelectDeckList.GetDeckDataId();
            }
            
            return currentDeckListNum;
        }

    }
}
