/*
 * Builds a card's unlocked story text and, while stories stay locked, a hint naming the next story
 * and its condition. Init orders the story master by Step, pairs stories with evolution levels,
 * joins the unlocked ones and decides on the hint. GetCondition reads the fields Init sets, so
 * Init must run first.
 */
using System.Collections.Generic;
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using System.Linq;

namespace Alice.View.CardDetail
{
    /// <summary>
    /// カードのストーリー持ち物
    /// </summary>
    public class CardStoryParts : MonoBehaviour
    {
        #region variable

        [SerializeField]
        private Text storyValueText = null;

        [SerializeField]
        private GameObject storyLockValueParts = null;

        [SerializeField]
        private Text storyLockValueText = null;

        /// <summary>
        /// ストーリー解放の進化の情報を持った構造体
        /// </summary>
        public class SequencedCardStoryMstModel
        {
            /// <summary>
            /// Story master entry plus the evolution level tied to its position in Step order.
            /// </summary>
            public CardStoryMstModel cardStoryMst;
            public int evolutionLevel;
        }

        private CardModel storyCardModel;

        /// <summary>
        /// ストーリーマスターのイテレーター
        /// </summary>
        private IEnumerable<CardStoryMstModel> cardStoryMstItr;

        /// <summary>
        /// 進化情報付きにしたストーリーマスターのイテレーター
        /// </summary>
        private IEnumerable<SequencedCardStoryMstModel> sequencedStoryMstItr;
        #endregion

        #region private method

        private int storyCardLevel;
        #endregion

        #region public method

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(
            IEnumerable<CardStoryMstModel> cardStoryMstItr,
            CardModel storyCardModel,
            int storyCardLevel,
            bool existData
            )
        {
            this.storyCardModel = storyCardModel;
            this.cardStoryMstItr = cardStoryMstItr;
            this.storyCardLevel = storyCardLevel;

            // スキルステータスのPartsに表示するストーリーを保持するのに利用(LockStoryのカウントで進化回数判定する為Modelを作る
            var cardMstItr = CardMstModelRepository.Instance.GetItrByUniqueID(storyCardModel.CardUniqueId);
            // CreateSequencedCardStoryMstModel reads the cardStoryMstItr field, not its argument,
            // so the assignment above must come first. Its deferred query is re-run by each later
            // Where, Any, TakeWhile and GetCondition.
            sequencedStoryMstItr = CreateSequencedCardStoryMstModel(cardMstItr);

            // 解放条件を満たしたストーリー
            string story = string.Empty;
            // A story is unlocked when its evolution level is below the card's, or equal and
            // either the level has reached OriginalMaxLevel or its Step is odd. For example, with
            // Steps 1–4, EvolutionLevel 0 and a level below the max, only Step 1 shows.
            this.sequencedStoryMstItr
                .Where(x =>
                       // 進化回数条件を満たした進化回数以下のストーリーは表示対象
                       x.evolutionLevel < storyCardModel.EvolutionLevel ||
                        // 進化回数条件を満たした進化回数のストーリーの中でも等級条件の判定
                        x.evolutionLevel == storyCardModel.EvolutionLevel && (storyCardLevel >= storyCardModel.OriginalMaxLevel || x.cardStoryMst.Step % 2 == 1))
                .ForEach(x => story += x.cardStoryMst.Story + "\n\n");

            if (story.Length > 0)
            {
                // Each story adds two newlines, and this removes from the last newline onward,
                // which is the final character.
                story = story.Remove(story.LastIndexOf("\n"));
            }
            SetStoryValueText(story);

            // 最終解放条件を満たさなかったストーリー数(満たした等級の最大以上または、満たした進化回数違いのストーリーが残っていたら解放条件表示)
            if (storyCardLevel >= storyCardModel.OriginalMaxLevel && !sequencedStoryMstItr.Any(x => x.evolutionLevel > storyCardModel.EvolutionLevel))
            {
                // At max level with no story tied to a higher evolution level, nothing remains
                // locked, so the hint is hidden.
                storyLockValueParts.SetActive(false);
                return;
            }
            // 満たした等級of条件の等級以内かつ満たしたの進化回数条件以内（満たした進化回数を満たしたのは除外）
            var lastNum = sequencedStoryMstItr.TakeWhile(
                x =>
                    // 進化回数条件を満たした進化回数以下のストーリーは表示対象
                    x.evolutionLevel < storyCardModel.EvolutionLevel ||
                    // 進化回数条件を満たした進化回数のストーリーの中でも等級条件の判定
                    x.evolutionLevel == storyCardModel.EvolutionLevel &&
                    (storyCardLevel >= storyCardModel.OriginalMaxLevel || x.cardStoryMst.Step % 2 == 1)
            ).Count();
            // lastNum counts the leading stories that pass the same test, since TakeWhile stops at
            // the first locked one. Four or more hides the hint.
            if (lastNum >= 4)
            {
                storyLockValueParts.SetActive(false);
                return;
            }
            SetStoryLockValueText(lastNum);
        }

        #endregion

        private IEnumerable<SequencedCardStoryMstModel> CreateSequencedCardStoryMstModel(IEnumerable<CardMstModel> cardMstItr)
        {
            // Ordering by Step, then index / 2, pairs the stories: positions 0 and 1 get level 0,
            // positions 2 and 3 get level 1.
            return cardStoryMstItr
                .OrderBy(x => x.Step)
                .Select((elem, index) =>
                    new SequencedCardStoryMstModel
                    {
                        cardStoryMst = elem,
                        evolutionLevel = index / 2
                    });
        }
        /// <summary>
        /// 説明文章
        /// </summary>
        /// <param name="lastNum"></param>
        private void SetStoryLockValueText(int lastNum)
        {
            var condition = GetCondition();
            // The number is the 1-based index of the next locked story, for example 1 unlocked
            // story gives 2.
            storyLockValueText.text = "WeaponStory." + (lastNum + 1).ToString() + "\n" + condition;
        }

        /// <summary>
        /// 解放条件
        /// </summary>
        /// <returns></returns>
        private string GetCondition()
        {
            // Below OriginalMaxLevel, the condition names that level, using the after-evolution
            // wording once EvolutionLevel is above 0. At max level it asks for evolution if a
            // later story exists, and is otherwise empty.
            if (storyCardLevel < storyCardModel.OriginalMaxLevel)
            {
                // 0:未進化
                    return storyCardModel.EvolutionLevel == 0 ?
                        "等級" + storyCardModel.OriginalMaxLevel.ToString() + "時解放" :
                        "進化後等級" + storyCardModel.OriginalMaxLevel.ToString() + "時解放";
            }
            else if (sequencedStoryMstItr.Any(x => x.evolutionLevel > storyCardModel.EvolutionLevel))
            {
                return "進化後解放";
            }
            return string.Empty;
        }

        private void SetStoryValueText(string storyValueString)
        {
            storyValueText.text = storyValueString;
        }
    }
}
