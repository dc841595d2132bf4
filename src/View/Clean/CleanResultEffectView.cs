/*
 * Opens the cleaning result effect. It fills the rank-up status rows from the before and after
 * data, activates this object, sets the open flag on its Animator, and shows the close button.
 */
using Alice.Data.Clean;
using Alice.Model.User;
using UnityEngine;

namespace Alice.View.Clean
{
    /// <summary>
    /// クリーンリザルトView クラス
    /// </summary>
    public class CleanResultEffectView : MonoBehaviour
    {
        #region SerializeField

        /// <summary>
        /// 新規エフェクトの動作
        /// </summary>
        [SerializeField]
        private Animator newEffectMove;

        /// <summary>
        /// 新規エフェクトクローズ
        /// </summary>
        [SerializeField]
        private GameObject effectQuestNewEffectCloseButton;

        /// <summary>
        /// ランクアップユーザーステータスView クラス
        /// </summary>
        [SerializeField]
        private CleanResultRankUpUserStatusParts rankUpStatusParts;
        #endregion

        /// <summary>
        /// クリーンリザルトの開始動作
        /// </summary>
        /// <param name="beforeUserModel">クリーン前のユーザーデータ</param>
        /// <param name="cleaningResultData">クリーンリザルトのデータ</param>
        public void OnStartEffect(UserModel beforeUserModel, CleaningResultData cleaningResultData)
        {
            // 最初にデータをセットしておく
            this.rankUpStatusParts.Initialize(beforeUserModel, cleaningResultData);

            // Activation comes after the rows are filled, so the view first appears with its final
            // values.
            this.gameObject.SetActive(true);

            // The animator's isOpen bool drives the opening animation.
            this.newEffectMove.SetBool("isOpen", true);

            // The close button is shown together with the effect.
            this.effectQuestNewEffectCloseButton.SetActive(true);
        }
    }
}
