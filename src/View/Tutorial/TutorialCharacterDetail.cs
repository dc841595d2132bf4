/*
 * Shows the selected tutorial character's name, voice credit and description, plus a Spine avatar.
 * The avatar is created once from uiAvatarSpine under characterInitPos. Later calls hide its mesh
 * and reinitialise the same avatar with the new model once its first setup has completed.
 */
namespace Alice.View.Tutorial
{
    using Alice.Model.Character;
    using Alice.View.Character;
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections;

    public class TutorialCharacterDetail : MonoBehaviour
    {
        #region SerializeField

        [Header("キャラ名")]
        [SerializeField]
        private Text tutorialCharacterNameValueText;

        [Header("キャラCV名")]
        [SerializeField]
        private Text tutorialCharacterCvNameValueText;

        [Header("キャラ詳細")]
        [SerializeField]
        private Text tutorialCharacterDetailValueText;

        /// <summary>
        /// Not serialized despite the Header; it is filled in at runtime when the avatar is first
        /// created.
        /// </summary>
        [Header("キャラアバター")]
        private SpineAvatar characterAvatar;

        [SerializeField]
        private Transform characterInitPos;

        [SerializeField]
        private GameObject uiAvatarSpine;

        [SerializeField, Header("キャラアバターリスト")]
        private SpineAvatar[] characterAvatarList;

        #endregion

        /// <summary>
        /// Set after the first avatar is created; decides between creating the avatar and
        /// reinitialising it.
        /// </summary>
        private bool isCharacterInitialized = false;

        /// <summary>
        /// チュートリアルキャラクター詳細表示
        /// </summary>
        /// <param name="characterModel"></param>
        public void SetTutorialCharacterDetailView(CharacterModel characterModel)
        {
            // A null model logs an error and changes nothing.
            if (characterModel == null)
            {
                Debug.LogError("値が存在しません", this);
                return;
            }

            tutorialCharacterNameValueText.text = characterModel.Name;
            tutorialCharacterCvNameValueText.text = "CV:" + characterModel.CharacterVoice;
            tutorialCharacterDetailValueText.text = characterModel.Description;

            // 初回生成
            if (!isCharacterInitialized)
            {
                GameObject spineAvatarGameObject = Instantiate(uiAvatarSpine, Vector3.zero, Quaternion.identity);
                spineAvatarGameObject.name = "CharacterAvatar";

                // SetParent keeps the world transform, so scale and position are reset afterwards
                // to place the avatar at the anchor's origin with unit scale.
                spineAvatarGameObject.transform.SetParent(characterInitPos);

                spineAvatarGameObject.transform.localScale = Vector3.one;
                spineAvatarGameObject.transform.localPosition = Vector3.zero;

                // The prefab needs an Animator with an integer RoleType parameter and a
                // MeshRenderer, which is put on the MainUI sorting layer.
                spineAvatarGameObject.transform.GetComponent<Animator>().SetInteger("RoleType", 1);

                spineAvatarGameObject.GetComponent<MeshRenderer>().sortingLayerName = "MainUI";

                characterAvatar = spineAvatarGameObject.GetComponent<SpineAvatar>();

                characterAvatar.Initialize(characterModel, null, null, false);

                isCharacterInitialized = true;
            }
            else
            {
                // 再生成
                // キャラクタ見えないようにする
                characterAvatar.MeshRenderer.enabled = false;
                StopCoroutine(WaitReInit(characterModel));
                StartCoroutine(WaitReInit(characterModel));
            }
        }

        /// <summary>
        /// Coroutine 初回作成完了まで待ち
        /// </summary>
        private IEnumerator WaitReInit(CharacterModel model)
        {
            // Waits for IsSetuped, so a reinitialise requested before the first setup finishes is
            // applied only once that setup is done.
            yield return new WaitUntil(() => characterAvatar.IsSetuped == true);
            characterAvatar.ReInitialize(model, null, null);
        }
    }
}
