/*
 * Builds the character panel of a gacha result. It spawns a small spine avatar under a fixed
 * anchor and sets up a large spine view. It also fills in the name, the favourite weapon, four
 * equippable-weapon icons and up to three level-1 ability names. The avatar finishes
 * asynchronously: its Initialize callback reapplies the transform and the PopupUI layer, and a
 * coroutine enables its renderer two frames later. Sorting order 1 for the large spine and 10 for
 * the avatar keeps the avatar drawn on top within that layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Common;
using Alice.EventHandler.Gacha;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Job;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix;
using RenvaNix.Util;

namespace Alice.View.Gacha
{
    public class GachaCharacterParts : MonoBehaviour
    {
        [SerializeField][Header("ジョブ名")] private JobNameValue characterNameValue;

        [Header("大アバター")] [SerializeField] private CharacterSpineShaderView characterSpine;
        
        [SerializeField][Header("得意武器アイコン")] private WeaponCardDetailIcon favoriteWeaponIcon;


        [Header("装備可能武器アイコン")] [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon001;
        
        [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon002;
        
        [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon003;
        
        [SerializeField]
        private WeaponCardDetailIcon authorizeWeaponIcon004;

        [SerializeField][Header("アビリティ説明")] private Text characterAbilityMstValueText;
        [SerializeField] private Text characterAbilityMstValueText2;
        [SerializeField] private Text characterAbilityMstValueText3;
        
        private SpineAvatar characterAvatar;
        
        [SerializeField] private Transform characterInitPos;
        
        /// <summary>
        /// Only abilities released at exactly this level are listed.
        /// </summary>
        private const int showSkillLevelCondition = 1;

        [SerializeField] private GameObject uiAvatarSpine;
        
        private readonly Vector3 spineSPosition = new Vector3(-10.0f, -110.0f, 0.0f);
        
        /// <summary>
        /// Sorting layer shared by the avatar and the large spine so both render with the popup UI.
        /// </summary>
        private const string spineUILayer = "PopupUI";
        private const int spineLSortingLayer = 1;
        private const int spineSSortingLayer = 10;
        private const float spineSScale = 40;
        
        public void SetGachaCharacterView(CardModel cardModel, CharacterModel characterModel)
        {
            // Each call spawns a new avatar; an earlier one is neither removed nor reused.
            var avatarObject = Instantiate(uiAvatarSpine, Vector3.zero, Quaternion.identity);
            avatarObject.name = "CharacterAvatar";
            avatarObject.transform.SetParent(characterInitPos);
            avatarObject.transform.localScale = Vector3.one;
            avatarObject.transform.localPosition = Vector3.zero;
            avatarObject.transform.GetComponent<Animator>().SetInteger("RoleType", 1);
            avatarObject.GetComponent<MeshRenderer>().sortingLayerName = spineUILayer;
            characterAvatar = avatarObject.GetComponent<SpineAvatar>();
            characterNameValue.SetJobNameValueView(characterModel.Name);
            // Sets the large spine's sorting once it is ready, using order 1 so the avatar at
            // order 10 draws above it.
            characterSpine.SetSpine(characterModel, true, false, () =>
            {
                characterSpine.SetSortingLayerAndOrder(spineUILayer, spineLSortingLayer);
            });
            // Kept alive when disabled, so DisablesAvatar only hides it.
            characterSpine.DeleteWhenDisable = false;

            favoriteWeaponIcon.SetWeaponCardDetailIconView(characterModel.FavoriteWeapon);
            // SetCharacterAvatar runs from this callback, after the avatar has initialized.
            characterAvatar.Initialize(characterModel, cardModel, animator =>
                {
                    SetCharacterAvatar();
                },false);
            // The list must hold at least four entries, one per icon slot, or the indexing throws.
            var cardTypeList = characterModel.GetAvailableCardDetailTypeList();
                authorizeWeaponIcon001.SetWeaponCardDetailIconView((int)cardTypeList[0]);
                authorizeWeaponIcon002.SetWeaponCardDetailIconView((int)cardTypeList[1]);
                authorizeWeaponIcon003.SetWeaponCardDetailIconView((int)cardTypeList[2]);
                authorizeWeaponIcon004.SetWeaponCardDetailIconView((int)cardTypeList[3]);
                // Each slot takes the ability at its position among the level-1 abilities; with
                // two such abilities, the third text is hidden.
                SetAbilityUI(characterAbilityMstValueText, 0, characterModel.characterAbilityMstModelList.Where(item => item.ReleaseLevel == showSkillLevelCondition));
                SetAbilityUI(characterAbilityMstValueText2, 1, characterModel.characterAbilityMstModelList.Where(item => item.ReleaseLevel == showSkillLevelCondition));
                SetAbilityUI(characterAbilityMstValueText3, 2, characterModel.characterAbilityMstModelList.Where(item => item.ReleaseLevel == showSkillLevelCondition));
        }

        public void DisablesAvatar()
        {
            // ReferenceEquals tests only for an unassigned reference and bypasses Unity's
            // overloaded null comparison.
            if (!ReferenceEquals(characterSpine, null))
            {
                characterSpine.gameObject.SetActive(false);
            }
            if (!ReferenceEquals(characterAvatar, null))
            {
                characterAvatar.gameObject.SetActive(false);
            }
        }
            
        /// <summary>
        /// Reapplies the avatar's transform and layer after Initialize, then sets order 10 on the
        /// SkeletonAnimator's renderer. If either component is missing, it returns early and the
        /// renderer is never enabled.
        /// </summary>
        private void SetCharacterAvatar()
        {
            characterAvatar.transform.localScale = Vector3.one;
            characterAvatar.transform.localPosition = Vector3.zero;
            characterAvatar.transform.GetComponent<MeshRenderer>().sortingLayerName =
                spineUILayer;
            var animator = characterAvatar.transform.GetComponent<SkeletonAnimator>();
            if (ReferenceEquals(animator, null))
            {
                return;
            }
            meshRenderer = animator.GetComponent<MeshRenderer>();
            if (ReferenceEquals(meshRenderer, null))
            {
                return;
            }
            meshRenderer.sortingLayerName =
                spineUILayer;
            meshRenderer.sortingOrder = spineSSortingLayer;
            // The coroutine runs on this component, so deactivating the component before two
            // frames pass stops the renderer from being enabled.
            StartCoroutine(DisplayMeshRenderer(meshRenderer));
        }

       /// <summary>
       /// Holds the last avatar renderer found by SetCharacterAvatar; the coroutine receives it as
       /// an argument.
       /// </summary>
       private MeshRenderer meshRenderer;

        /// <summary>
        /// Waits for two end-of-frame points before enabling the renderer, so the renderer stays in
        /// its previous state for those frames.
        /// </summary>
        private IEnumerator DisplayMeshRenderer(MeshRenderer meshRenderer)
        {
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            meshRenderer.enabled = true;
        }
        
        private void SetAbilityUI(Text abilityText, int index, IEnumerable<CharacterAbilityMstModel> abilityList)
        {
            // The text is shown only when the list has more than index entries, e.g. index 2 needs
            // three; otherwise the text object is hidden.
            if (!CollectionUtil.IsNullOrEmpty(abilityList) && abilityList.Count() >= index + 1)
            {
                abilityText.text = abilityList.ElementAt(index).Name;
                abilityText.gameObject.SetActive(true);
            }
            else
            {
                abilityText.gameObject.SetActive(false);
            }
        }




    }
}
