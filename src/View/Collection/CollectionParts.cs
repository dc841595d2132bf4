/*
 * Drives the collection screen's paged grid for four object types. SetData loads every card and
 * character master record once and sorts them, and SetUI(type) switches the visible tab. For
 * weapons, protectors and nightmares, the master cards of that card type are filtered through the
 * card refine settings; for characters, the character list is filtered through the character
 * refine settings. Each path stores the filtered list, an owned count, a total and a row count in
 * shared fields. It then reloads the matching EnhancedScroller, which calls back into the delegate
 * methods to size rows and slice the filtered list into rows of five cards or four characters.
 * SetData must run before SetUI, because the card path calls Where on cardModelList, which throws
 * while that list is still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Collection;
using Alice.EventHandler.Collection;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Job;
using Alice.View.Card;
using Alice.View.Job;
using Alice.Util;
using Alice.ControllerExtension.Card;
using Alice.ControllerExtension.Character;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using DG.Tweening;
using DG.Tweening.Core;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Collection
{
    /// <summary>
    /// コレクションビュー表示部品
    /// </summary>
    public class CollectionParts : MonoBehaviour, IEnhancedScrollerDelegate
    {
        #region フィールド
        /// <summary>
        /// Applies the card refine settings to one card type's list in RefreshCardScrollView.
        /// </summary>
        [SerializeField]private CardListControllerExtension cardListControllerExtension = null;
        /// <summary>
        /// Applies the character refine settings to the full character list when the Character tab
        /// is set up.
        /// </summary>
        [SerializeField]private CharacterListControllerExtension characterListControllerExtension = null;
        [SerializeField]private List<GameObject> collectionCountObjList = null;
        [SerializeField]private GameObject cardScrollView = null;
        [SerializeField]private GameObject characterScrollView = null;
        [SerializeField]private EnhancedScrollerCellView cardListPartsPrefab = null;
        [SerializeField]private EnhancedScrollerCellView characterListPartsPrefab = null;
        [SerializeField]private GameObject weaponOffButton = null;
        [SerializeField]private GameObject protectorOffButton = null;
        [SerializeField]private GameObject nightmareOffButton = null;
        [SerializeField]private GameObject characterOffButton = null;
        [SerializeField]private GameObject weaponCountParts = null;
        [SerializeField]private GameObject protectorCountParts = null;
        [SerializeField]private GameObject nightmareCountParts = null;
        [SerializeField]private GameObject characterCountParts = null;
        [SerializeField]private Text weapCountValueText = null;
        [SerializeField]private Text protectorCountValueText = null;
        [SerializeField]private Text nightmareCountValueText = null;
        [SerializeField]private Text characterCountValueText = null;
        [SerializeField]private GameObject refineButtonOnImage = null;
        [SerializeField]private Text detailedDescriptionText = null;

        // 表示データ
        private List<CollectionDataModel> collectionDataModelList = null;
        /// <summary>
        /// Every master card, built once by SetData and sorted by master id; each card tab filters
        /// from this unfiltered source.
        /// </summary>
        private List<CardModel> cardModelList = null;
        /// <summary>
        /// The current tab's cards after type filtering and refinement; rows are sliced from this
        /// list, so its length must equal maxNum.
        /// </summary>
        private List<CardModel> cardModels = null;
        /// <summary>
        /// Every character from the repository, sorted by master id in SetData.
        /// </summary>
        private List<CharacterModel> characterModelList = null;
        /// <summary>
        /// The refined character list for the Character tab; rows are sliced from it, so its length
        /// must equal maxNum.
        /// </summary>
        private List<CharacterModel> characterModels = null;
        
        // 絞り込みモデル
        private CardListExtensionModel cardListExtensionModel = null;
        /// <summary>
        /// Fetched anew from the repository each time the Character tab is set up.
        /// </summary>
        private CharacterListExtensionModel characterListExtensionModel = null;

        // 総数 / 所持数
        private int currentNum = 0;
        /// <summary>
        /// currentNum counts collection entries that match the filtered list, and maxNum is the
        /// filtered list's size; both feed the "current / max" text.
        /// </summary>
        private int maxNum = 0;

        // EnhancedScroll数
        private int enhancedScrollCellNum = 0;
        
        // 現在のコレクションオブジェクトタイプ
        private CollectionObjectType objectType = CollectionObjectType.Weapon;

        // キャラクターリストのオブジェクト数
        private const int cardPartNumPerCell = 5;
        /// <summary>
        /// Row widths. GetCellView slices the filtered lists by these values, and each tab's row
        /// count is ceil(maxNum / width).
        /// </summary>
        private const int characterPartNumPerCell = 4;

        // EnhancedScrollを揃えるためのContainerオブジェクト
        private GameObject childContainer = null;

        // 現在押しているボタンのGameObject
        private GameObject targetOffButton = null;

        // 現在表示しているカウント表示部品
        private GameObject targetCountParts = null;
        #endregion

        #region メソッド

        /// <summary>
        /// EnhancedScrollerの縦揃えレイアウト設定
        /// </summary>
        public void SetChildObjectVerticalLayoutGroup()
        {
            // GetComponent returns null when the content has no VerticalLayoutGroup, which is why
            // both results are checked before use.
            var cardContent = cardScrollView.transform.GetComponent<EnhancedScroller>().ScrollRect.content.GetComponent<VerticalLayoutGroup>();
            var characterContent = characterScrollView.transform.GetComponent<EnhancedScroller>().ScrollRect.content.GetComponent<VerticalLayoutGroup>();

            if (cardContent != null)
            {
                // Rows keep their own width and are centered at the top instead of being stretched
                // to the content width.
                cardContent.childForceExpandWidth = false;
                cardContent.childAlignment = TextAnchor.UpperCenter;
            }
            if (characterContent != null)
            {
                characterContent.childForceExpandWidth = false;
                characterContent.childAlignment = TextAnchor.UpperCenter;
            }
        }

        /// <summary>
        /// コレクションデータをセットする
        /// </summary>
        /// <param name="collectionDataModelList"></param>
        public void SetData(List<CollectionDataModel> collectionDataModelList)
        {
            // Both scrollers send their row-count, size and cell queries to this object;
            // SetViewParts reloads only the active one.
            cardScrollView.transform.GetComponent<EnhancedScroller>().Delegate = this;
            characterScrollView.transform.GetComponent<EnhancedScroller>().Delegate = this;
            
            this.collectionDataModelList = collectionDataModelList;
            
            // One card model is built from each master record, with null passed as the data
            // argument, so the list spans all master cards.
            var cardMstModels = Aries.Common.AriesSingleton<CardMstModelRepository>.Instance.GetAll();

            cardModelList = cardMstModels
                .Select(cardMstModel => Aries.Common.AriesSingleton<CardModelFactory>.Instance.CreateByDataAndMst(null, cardMstModel)).ToList();

            // LINQ OrderBy is stable, so the second OrderBy decides the order: cards are sorted by
            // CardMstId, and equal ids stay in CardUniqueId order.
            cardModelList = cardModelList
                .OrderBy(model => model.CardUniqueId)
                .OrderBy(model => model.CardMstId)
                .ToList();

            characterModelList = Aries.Common.AriesSingleton<CharacterModelRepository>.Instance.GetAll().ToList();

            // Characters use the same two-key order: by CharacterMstId, with ties in
            // CharacterUniqueId order.
            characterModelList = characterModelList
                .OrderBy(model => model.CharacterUniqueId)
                .OrderBy(model => model.CharacterMstId)
                .ToList();
        }

        /// <summary>
        /// UI表示を設定する
        /// </summary>
        /// <param name="objectType">オブジェクトタイプ</param>
        public void SetUI(CollectionObjectType objectType)
        {
            // SetViewParts reads objectType, so the field is set first; the layout settings are
            // applied after the tab is built.
            this.objectType = objectType;
            SetViewParts();
            SetChildObjectVerticalLayoutGroup();
        }
        
        /// <summary>
        /// 絞り込みモデルを更新する
        /// </summary>
        /// <param name="cardListExtensionModel">カードリスト絞り込みモデル</param>
        public void UpdateCardListExtensionModel(CardListExtensionModel cardListExtensionModel)
        {
            this.cardListExtensionModel = cardListExtensionModel;
        }

        /// <summary>
        /// 絞り込みモデルを更新する
        /// </summary>
        private void UpdateCharacterListExtensionModel()
        {
            characterListExtensionModel = Aries.Common.AriesSingleton<CharacterListExtensionModelRepository>.Instance.GetByCharacterListExtensionMstId(1, false); 
        }

        /// <summary>
        /// 現在表示しているWeaponやCardの数を表示する
        /// </summary>
        private void SetViewParts()
        {
            // Only one scroller is active at a time; the card scroller serves all three card tabs.
            cardScrollView.SetActive(objectType != CollectionObjectType.Character);
            characterScrollView.SetActive(objectType == CollectionObjectType.Character);
            // Reverses the previous tab's state first: its off button shows again and its count
            // panel hides. On the first call both references are null and these steps are skipped.
            if (targetOffButton != null)
            {
                targetOffButton.SetActive(true);
            }
            if (targetCountParts != null)
            {
                targetCountParts.SetActive(false);
            }

            switch (objectType)
            {
                case CollectionObjectType.Weapon:
                    // The Weapon and Character tabs show a hint about details and story; the
                    // Protector and Nightmare tabs mention details only.
                    detailedDescriptionText.text = "※長按圖示可查看詳情＆故事";
                    targetOffButton = weaponOffButton;
                    UpdateCardListExtensionModel(Aries.Common.AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension(CardPageType.Collection, objectType));
                    // Lights the refine indicator when the refine model reports that refinement is
                    // active for this page and type.
                    refineButtonOnImage.SetActive(cardListExtensionModel.isRefineButtonActive(CardPageType.Collection, objectType));
                    // Card types are passed as raw numbers: 1 weapon, 2 protector, 3 nightmare.
                    // RefreshCardScrollView sets currentNum and maxNum before the text on the next
                    // line reads them.
                    RefreshCardScrollView(1);
                    weapCountValueText.text = $"{currentNum.ToString()} / {maxNum.ToString()}";
                    targetCountParts = weaponCountParts;
                    break;
                case CollectionObjectType.Protector:
                    detailedDescriptionText.text = "※長按圖示可查看詳情";
                    targetOffButton = protectorOffButton;
                    UpdateCardListExtensionModel(Aries.Common.AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension(CardPageType.Collection, objectType));
                    refineButtonOnImage.SetActive(cardListExtensionModel.isRefineButtonActive(CardPageType.Collection, objectType));
                    RefreshCardScrollView(2);
                    protectorCountValueText.text = $"{currentNum.ToString()} / {maxNum.ToString()}";
                    targetCountParts = protectorCountParts;
                    break;
                case CollectionObjectType.NightMare:
                    detailedDescriptionText.text = "※長按圖示可查看詳情";
                    targetOffButton = nightmareOffButton;
                    UpdateCardListExtensionModel(Aries.Common.AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension(CardPageType.Collection, objectType));
                    refineButtonOnImage.SetActive(cardListExtensionModel.isRefineButtonActive(CardPageType.Collection, objectType));
                    RefreshCardScrollView(3);
                    nightmareCountValueText.text = $"{currentNum.ToString()} / {maxNum.ToString()}";
                    targetCountParts = nightmareCountParts;
                    break;
                case CollectionObjectType.Character:
                    detailedDescriptionText.text = "※長按圖示可查看詳情＆故事";
                    targetOffButton = characterOffButton;
                    UpdateCharacterListExtensionModel();
                    // Lit when either the weapon filter group or the character filter group is not
                    // all off.
                    refineButtonOnImage.SetActive(!characterListExtensionModel.isWeaponAllOff() || !characterListExtensionModel.isCharacterAllOff());
                    characterModels = characterListControllerExtension.RefineCharacterList(characterModelList, characterListExtensionModel);
                    // Counts collection entries of Character type whose ObjectId equals the master
                    // id of an available character in the refined list. Each matching entry
                    // counts, so two entries with the same id count twice. A null collection list
                    // gives 0.
                    currentNum = collectionDataModelList?.Count(collectionDataModel => collectionDataModel.ObjectType == (int)CollectionObjectType.Character && characterModels.Any(characterModel => {
                        bool isUsedForSale = true;
                        return characterModel.CharacterMstId == collectionDataModel.ObjectId && characterModel.IsAvailable == isUsedForSale;
                    }
                    )) ?? 0;
                    maxNum = characterModels.Count;
                    // Example: 10 characters give ceil(10 / 4) = 3 rows, and the last row holds 2.
                    enhancedScrollCellNum = (int)Math.Ceiling((double)maxNum / characterPartNumPerCell);
                    characterCountValueText.text = $"{currentNum.ToString()} / {maxNum.ToString()}";
                    targetCountParts = characterCountParts;
                    break;
                // For any other type the targets still point to the previous tab, so the steps
                // below hide its off button and show its count panel again.
                default:
                    break;
            }
            // Hides the chosen tab's off button and shows its count panel; the stored references
            // let the next call reverse this.
            if (targetOffButton != null)
            {
                targetOffButton.SetActive(false);
            }
            if (targetCountParts != null)
            {
                targetCountParts.SetActive(true);
            }
            
            // Reloads only after the counts are set, because while rebuilding the scroller asks
            // GetNumberOfCells, which returns enhancedScrollCellNum.
            if (objectType != CollectionObjectType.Character)
            {
                cardScrollView.transform.GetComponent<EnhancedScroller>().ReloadData(0f);
            }
            else
            {
                characterScrollView.transform.GetComponent<EnhancedScroller>().ReloadData(0f);
            }
        }

        /// <summary>
        /// カードスクロールビューをリフレッシュする
        /// Weapon/Protector/Nightmareで共用しているので呼び出し元で引数を指定する必要がある
        /// </summary>
        /// <param name="cardType">カードタイプ[1: Weapon / 2: Protector / 3: Nightmare]</param>
        private void RefreshCardScrollView(int cardType)
        {
            // カードモデルをリスト化
            cardModels = cardModelList.Where(cardModel => cardModel.cardMstModel.cardMstRecord.cardType == cardType).ToList();
            // 絞り込みを実施するメソッドを呼ぶ
            cardModels = cardListControllerExtension.RefineCardList(cardModels, cardListExtensionModel);
            // カードの総数取得
            // Countの要素に必要なのでcollectionDataModelListがnullの場合は初期値0を要素を欲しているので値を返す
            currentNum = collectionDataModelList?.Count(cardData => cardData.ObjectType == cardType && cardModels.Any(cardModel => cardModel.cardMstModel.cardMstRecord.cardType == cardType && cardModel.cardMstModel.cardMstRecord.cardMstId == cardData.ObjectId)) ?? 0;
            // 絞り込み後のリストの総数取得
            maxNum = cardModels.Count;
            // 段数計算
            enhancedScrollCellNum = (int)Math.Ceiling((double)maxNum / cardPartNumPerCell);
        }

        /// <summary>
        /// Cellの数を返す
        /// </summary>
        /// <param name="scroller">EnhancedScroller</param>
        /// <returns>Cell数</returns>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // Holds the row count of whichever tab SetViewParts last set up, written by
            // RefreshCardScrollView or by the Character case.
            return enhancedScrollCellNum;
        }

        /// <summary>
        /// Cellの表示の高さを返す
        /// </summary>
        /// <param name="scroller">EnhancedScroller</param>
        /// <param name="dataIndex">Dataのインデックス</param>
        /// <returns>data</returns>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every row in a tab has the same height, taken from its prefab's LayoutElement
            // minHeight; dataIndex is not used.
            float cellSize = 0f;
            if (objectType != CollectionObjectType.Character)
            {
                cellSize = cardListPartsPrefab.GetComponent<LayoutElement>().minHeight;
            }
            else
            {
                cellSize = characterListPartsPrefab.GetComponent<LayoutElement>().minHeight;
            }
            return cellSize;
        }

        /// <summary>
        /// CellのViewを返す
        /// </summary>
        /// <param name="scroller">EnhancedScroller</param>
        /// <param name="dataIndex">Dataのインデックス</param>
        /// <param name="cellIndex">Cellのインデックス</param>
        /// <returns>data</returns>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            EnhancedScrollerCellView cellView = null;

            // The row's position in the filtered list comes from cellIndex, and the type decides
            // which list and prefab are used.
            if (objectType != CollectionObjectType.Character)
            {
                cellView = GetCardListPartsCellView(cellIndex);
            }
            else
            {
                cellView = GetCharacterListPartsCellView(cellIndex);
            }
            return cellView;
        }

        /// <summary>
        /// CardListPartsを返す
        /// </summary>
        /// <param name="cellIndex">Cellのインデックス</param>
        /// <returns>CardListParts</returns>
        private CardPartsList GetCardListPartsCellView(int cellIndex)
        {
            // セルのオブジェクトを取得
            var cellObj = cardScrollView.GetComponent<EnhancedScroller>().GetCellView(cardListPartsPrefab) as CardPartsList;
            // セルに並べるオブジェクト数を取得
            int itemsCount = Math.Min(maxNum - cellIndex * cardPartNumPerCell, 5);
            // 絞り込んだカードを セルに並べるオブジェクト数が要素数の配列を作る
            
            // カードモデルからカードマスタモデルに畳み込み
            var cardMstModels = cardModels.GetRange(cellIndex * cardPartNumPerCell, itemsCount)
                .Select(cardModel => cardModel.cardMstModel).ToList();
            // Each row receives only its slice of master models. For example, with 12 cards row 2
            // gets indices 10 and 11, because min(12 − 10, 5) = 2. The whole collection list is
            // passed along with the slice.
            cellObj.SetCardPartsView(cardMstModels, collectionDataModelList);

            return cellObj;
        }

        /// <summary>
        /// CharacterListPartsを返す
        /// </summary>
        /// <param name="cellIndex">Cellのインデックス</param>
        /// <returns>CharacterListParts</returns>
        private CharacterListParts GetCharacterListPartsCellView(int cellIndex)
        {
            // セルのオブジェクトを取得
            var cellObj = characterScrollView.GetComponent<EnhancedScroller>().GetCellView(characterListPartsPrefab) as CharacterListParts;
            // セルに並べるオブジェクト数を取得
            int itemsCount = Math.Min(maxNum - cellIndex * characterPartNumPerCell, 4);
            // With 10 characters, row 2 gets GetRange(8, min(10 − 8, 4)), which is indices 8 and
            // 9. The prefab's cell view must be a CharacterListParts, since the cast result is
            // used directly.
            cellObj.SetCharacterPartsView(characterModels.GetRange(cellIndex * characterPartNumPerCell, itemsCount), collectionDataModelList);

            return cellObj;
        }
        #endregion
    }
}
