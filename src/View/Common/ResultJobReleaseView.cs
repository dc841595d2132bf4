/*
 * Shows the job-release result dialog after a gacha pull or an S-stage reward. SetUI stores the
 * card, writes the character name into the description, disables the OK button and builds the
 * large character spine; the spine's sorting layer and order are applied in its setup callback.
 * Activating the object runs OnEnable, which plays the job-release popup sound and starts a
 * coroutine that re-enables OK after one second, so SetUI is meant to run before SetActive(true).
 * The SkeletonAnimation and MeshRenderer are looked up lazily and cached, and OnDisable destroys
 * the spine children and clears both caches so the next setup finds the new instance.
 */
namespace Alice.View.Common
{
    using Aries.Common;
    using Alice.EventHandler;
    using Alice.EventHandler.Gacha;
    using Alice.Model.Card;
    using Alice.Model.Character;
    using Alice.Data.Gacha;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using RenvaNix.Config;
    using RenvaNix.Core.Common;
    using RenvaNix.Manager.Sound;

    using Config = Alice.Config;
    using Manager = Alice.Manager;
    using Model = Alice.Model;
    using Controller = Alice.Controller;
    using Data = Alice.Data;
    using View = Alice.View;

    /// <summary>
    /// ガチャ、Sステージ解放 結果ダイアログ
    /// </summary>
    public class ResultJobReleaseView : MonoBehaviour
    {
        /// <summary>
        /// キャラスパイン（レギュラー）sortingLayerの値
        /// </summary>
        private const int spineLSortingLayer = 10;

        /// <summary>
        /// 説明文
        /// </summary>
        private const string descriptionTextStr = "已解放\n{0}。";

        /// <summary>
        /// スキップ可能になるまでの秒
        /// </summary>
        private const float timeBeforeCanSkip = 1f;

        /// <summary>
        /// ダイアログの説明文
        /// </summary>
        [SerializeField]
        private Text descriptionText = null;

        /// <summary>
        /// OKボタン
        /// </summary>
        [SerializeField]
        private Button okButton = null;

        /// <summary>
        /// キャラスパイン（レギュラー）
        /// </summary>
        [SerializeField]
        private GameObject characterSpineL = null;

        /// <summary>
        /// 取得したカード詳細
        /// </summary>
        private CardMstModel cardMstModel;

        /// <summary>
        /// ガチャで職業／背景エピソード抽選した時のログレコード
        /// </summary>
        private GachaDetailLogRecord gachaRecord;

        /// <summary>
        /// SpineのUILayer
        /// </summary>
        private string spineUILayer = "PopupUI";

        /// <summary>
        /// Filled by GetSkeletonAnimation on first use and reset to null in OnDisable.
        /// </summary>
        private Spine.Unity.SkeletonAnimation skeletonAnimation = null;

        /// <summary>
        /// Taken from the SkeletonAnimation's object by GetMeshRenderer and also reset in
        /// OnDisable.
        /// </summary>
        private MeshRenderer meshRenderer = null;

        /// <summary>
        /// Resolved again from the container on every OnEnable.
        /// </summary>
        private ICommonSeConfig soundConfig;

        /// <summary>
        /// カード情報を返す
        /// </summary>
        /// <value></value>
        public CardMstModel CardMstModel
        {
            get { return cardMstModel; }
        }

        /// <summary>
        /// ガチャ結果情報を返す
        /// </summary>
        /// <value></value>
        public GachaDetailLogRecord GachaRecord
        {
            get { return gachaRecord; }
        }

        /// <summary>
        /// UIを更新する<br/>
        /// ガチャ、Sステージ
        /// </summary>
        /// <param name="cardMstModel">取得したカード詳細</param>
        /// <param name="characterModel">使用するキャラ情報</param>
        /// <param name="layer">Spineを配置するレイヤー名</param>
        public void SetUI(CardMstModel cardMstModel, CharacterModel characterModel, string layer = null)
        {
            // Kept only for readers of the CardMstModel property; nothing else in this class reads
            // it.
            this.cardMstModel = cardMstModel;

            this.descriptionText.text = string.Format(descriptionTextStr, characterModel.Name);

            // Both flags go false, so OK can't be pressed until EnableButton turns them back on
            // one second after the object is enabled.
            this.okButton.interactable = this.okButton.enabled = false;
            // A null layer keeps the current value, which is "PopupUI" unless an earlier call
            // replaced it; GachaResultView passes "MainUI", and that value then stays for later
            // calls that omit the layer.
            if (layer != null) this.spineUILayer = layer;

            var characterSpineLParts = this.characterSpineL.GetComponent<View.CharacterSpine.CharacterSpineLParts>();
            characterSpineLParts.Setup(characterModel.CharacterMstId, false, false, (characterSpineManager) =>
            {
                // The callback can arrive after this view was destroyed; Unity's overloaded
                // equality reports a destroyed component as null, so the method stops before
                // touching it.
                if(this == null){ return; }

                // Runs only after setup, because SetSortingLayerAndOrder needs the
                // SkeletonAnimation under this object to exist.
                this.SetSortingLayerAndOrder(this.spineUILayer, spineLSortingLayer);
            });
        }

        /// <summary>
        /// ガチャで職業／背景エピソード抽選した時のログレコードをクラス内に保存
        /// </summary>
        /// <param name="gachaRecord">ガチャログレコード</param>
        public void SetGachaDetailLogRecord(GachaDetailLogRecord gachaRecord)
        {
            this.gachaRecord = gachaRecord;
        }

        /// <summary>
        /// 指定したTransform以下のオブジェクトのレイヤーを変更する
        /// </summary>
        /// <param name="t">対象のTransform(gameObject)</param>
        /// <param name="layer">設定するレイヤー</param>
        public void SetChildrenLayer(Transform t, int layer)
        {
            // Passing true includes inactive objects, and the result also contains t itself, so
            // the root's layer changes too.
            foreach (Transform child in t.GetComponentsInChildren<Transform>(true))
            {
                child.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// スパインのレイヤー、オーダーを設定する
        /// </summary>
        /// <param name="sortingLayerName">sortingLayer</param>
        /// <param name="orderInLayer">orderInLayer</param>
        public void SetSortingLayerAndOrder(string sortingLayerName, int orderInLayer)
        {
            // スパイン一式のレイヤーを変更
            this.GetSkeletonAnimation().gameObject.layer = this.gameObject.layer;

            // With the value from SetUI's callback this puts the spine at order 10 inside the
            // named sorting layer.
            this.GetMeshRenderer().sortingLayerName = sortingLayerName;
            this.GetMeshRenderer().sortingOrder = orderInLayer;
        }
        
        /// <summary>
        /// MeshRendererをGetしてくる
        /// </summary>
        /// <returns>MeshRenderer</returns>
        private MeshRenderer GetMeshRenderer()
        {
            // ReferenceEquals checks the C# reference only, so the lookup runs when the field is
            // unset: on first use or after OnDisable clears it.
            if (object.ReferenceEquals(null, this.meshRenderer))
            {
                this.meshRenderer = this.GetSkeletonAnimation().GetComponent<MeshRenderer>();
            }

            return this.meshRenderer;
        }

        /// <summary>
        /// SkeletonAnimationをGetしてくる
        /// </summary>
        /// <returns>SkeletonAnimation</returns>
        private Spine.Unity.SkeletonAnimation GetSkeletonAnimation()
        {
            if (object.ReferenceEquals(null, this.skeletonAnimation))
            {
                // Searches this object and its active children and keeps the first
                // SkeletonAnimation found.
                this.skeletonAnimation = this.GetComponentInChildren<Spine.Unity.SkeletonAnimation>();
            }

            return this.skeletonAnimation;
        }
        
        /// <summary>
        /// MonoBehaviour#OnEnable
        /// </summary>
        private void OnEnable()
        {
            // The sound plays on every activation, not only the first.
            soundConfig = Aries.Common.DefaultContainer.Resolve<ICommonSeConfig>();
            SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.GetSoundPlayData(CommonSeType.SeGachaJobReleasePopup));
            // The one-second wait counts from activation, not from SetUI.
            StartCoroutine(EnableButton());
        }

        private void OnDisable()
        {
            // Every child of characterSpineL is destroyed so the next SetUI builds a fresh spine;
            // Destroy takes effect at the end of the frame.
            foreach(Transform child in characterSpineL.transform)
            {
                Destroy(child.gameObject);
            }

            // Clearing both caches makes the next lookups find the new spine instead of the
            // destroyed one.
            this.skeletonAnimation = null;
            this.meshRenderer = null;
        }
        
        /// <summary>
        /// OKボタンを押せるようになるまでコルーチン
        /// </summary>
        /// <returns></returns>
        private IEnumerator EnableButton()
        {
            // スパインが表示されるまで押せないように一定時間待ってから表示
            yield return new WaitForSeconds(timeBeforeCanSkip);
            // Undoes the disabling done in SetUI.
            this.okButton.interactable = this.okButton.enabled = true;
        }
    }
}
