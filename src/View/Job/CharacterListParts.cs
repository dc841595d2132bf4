/*
 * Fills one scroller cell that holds a fixed array of job parts. Model i goes to slot i; slots
 * beyond the list are hidden, and models beyond the slots are not shown. A slot is initialized
 * with the full character only when the collection list has a character-type entry whose object id
 * equals the model's master id; otherwise only its image is cleared to null.
 */
using Alice.AssetBundle.Character;
using Alice.Config;
using Alice.Controller.Deck;
using Alice.EventHandler;
using Alice.EventHandler.Deck;
using Alice.EventHandler.Job;
using Alice.Model.Character;
using Alice.Model.Collection;
using Alice.View.Card;
using Alice.View.Deck;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// ジョブ一覧ボタン用のCellView
    /// </summary>
    public class CharacterListParts : EnhancedScrollerCellView
    {
        [SerializeField]
        private JobParts[] characterPartsPrefabList;

        /// <summary>
        /// キャラクター一覧
        /// </summary>
        /// <param name="characterModelList">取得したいキャラクター3つのモデル</param>
        public void SetCharacterPartsView(List<CharacterModel> characterModelList, List<CollectionDataModel> collectionDataModelList)
        {
            var isCollection = false;

            // Example: three slots and two models activate slots 0 and 1 and hide slot 2.
            for (var i = 0; i < this.characterPartsPrefabList.Length; i++)
            {
                if (i < characterModelList.Count)
                {
                    this.characterPartsPrefabList[i].gameObject.SetActive(true);
                    // A null collection list counts as nothing collected, so every shown slot gets
                    // a cleared image.
                    isCollection = collectionDataModelList != null ? collectionDataModelList.Any(collectionDataModel => collectionDataModel.ObjectType == (int)CollectionObjectType.Character && collectionDataModel.ObjectId == characterModelList[i].CharacterMstId) : false;
                    if (isCollection == true)
                    {
                        this.characterPartsPrefabList[i].Initialize(characterModelList[i]);
                    }
                    else
                    {
                        this.characterPartsPrefabList[i].SetImage(null);
                    }
                    
                }
                else
                {
                    this.characterPartsPrefabList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
