using UnityEngine;

namespace Alice.View.Card
{
    /// <summary>
    /// 絞り込みボタン
    /// </summary>
    public class CardRefineParts : MonoBehaviour
    {
        /// <summary>
        /// 押下可能
        /// </summary>
        [SerializeField]
        private GameObject enableButton;


        /// <summary>
        /// 押下不可
        /// </summary>
        [SerializeField]
        private GameObject disableButton;


        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(int type)
        {
        }

        /// <summary>
        /// ボタンステータスセット
        /// </summary>
        /// <param name="type"></param>
        public void SetButtonStatus(int type)
        {
        }

        /// <summary>
        /// "絞り込み"押下時処理
        /// </summary>
        public void OnSetButton()
        {
        }
    }
}
