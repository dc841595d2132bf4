/*
 * Gives buttons press feedback. On pointer down, the chosen animationType shifts the button 1 unit
 * down, greys images, shadows or text, or tweens the scale to 1.1. Pointer up, pointer exit and
 * re-enabling undo this once, guarded by isPointerDown. Original colours are captured on each
 * press just before tinting, so a reset brings back the pre-press colours.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Common
{
    public class ButtonAnimationTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        /// <summary>
        /// Set on pointer down and cleared by the first reset. This lets a later reset return early
        /// instead of restoring colour arrays that were never captured.
        /// </summary>
        private bool isPointerDown;

        // Animation Type List
        public enum ButtonAnimationType
        {
            None = 0, Menu = 1, Move = 2, ShadowDark = 3, Zoom = 4
        }

        [SerializeField]
        protected ButtonAnimationType animationType;
        private Vector3 buttonLocalPosition;
        private Image[] imageColorList;
        private Text[] textColorList;
        private Shadow[] shadowColorList;
        private Color32[] imageOriginalColorList;
        private Color32[] textOriginalColorList;
        private Color32[] shadowOriginalColorList;
        /// <summary>
        /// When true, the position is taken once in Start and every reset snaps back to it. When
        /// false, it is retaken at each press.
        /// </summary>
        public Boolean isStartSaveButton;

        // Start
        private void Start()
        {
            if (isStartSaveButton)
            {
                SaveButtonLocalPosition();
            }
        }

        private void SaveButtonLocalPosition()
        {
            buttonLocalPosition = transform.localPosition;
        }

        private void SaveButtonSize()
        {
        }

        private void SaveImageColorList()
        {
            imageColorList = GetComponentsInChildren<Image>();
            imageOriginalColorList = new Color32[imageColorList.Length];
            for (int i = 0; i < imageColorList.Length; i++)
            {
                imageOriginalColorList[i] = imageColorList[i].color;
            }
        }

        private void SaveTextColorList()
        {
            textColorList = GetComponentsInChildren<Text>();
            textOriginalColorList = new Color32[textColorList.Length];
            for (int i = 0; i < textColorList.Length; i++)
            {
                textOriginalColorList[i] = textColorList[i].color;
            }
        }

        private void SaveShadowColorList()
        {
            shadowColorList = GetComponentsInChildren<Shadow>();
            shadowOriginalColorList = new Color32[shadowColorList.Length];
            for (int i = 0; i < shadowColorList.Length; i++)
            {
                shadowOriginalColorList[i] = shadowColorList[i].effectColor;
            }
        }

        // Move Animation Method
        private void ChangeButtonPosition()
        {
            // Moves only y, by one local unit down from the saved position.
            transform.localPosition = new Vector3(buttonLocalPosition.x, buttonLocalPosition.y - 1, buttonLocalPosition.z);
        }

        private void ResetButtonPosition()
        {
            transform.localPosition = buttonLocalPosition;
        }

        // Zoom Animation Method
        private void ZoomButtonSize()
        {
            // DOTween scales the button to 1.1 over 0.2 s with an OutQuint ease.
            transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutQuint);
        }

        private void ResetButtonSize()
        {
            // Scales back to exactly 1, not to any scale saved before the press.
            transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetEase(Ease.OutQuint);
        }

        // Shadow Animation Method
        private void ChangeImageColorList()
        {
            foreach (Image imageColor in imageColorList)
            {
                // Menu tint: a fixed grey with alpha 255, so semi-transparent images turn opaque
                // until reset.
                imageColor.color = new Color32(200, 200, 200, 255);
            }
        }

        private void ChangeDarkImageColorList()
        {
            foreach (Image imageColor in imageColorList)
            {
                // ShadowDark uses a darker grey than Menu, also with alpha 255.
                imageColor.color = new Color32(150, 150, 150, 255);
            }
        }

        private void ResetImageColorList()
        {
            for (int i = 0; i < imageColorList.Length; i++)
            {
                // Index i matches the original captured for the same child during the same press.
                imageColorList[i].color = imageOriginalColorList[i];
            }
        }

        private void ChangeShadowColorList()
        {
            foreach (Shadow shadowColor in shadowColorList)
            {
                // Shadow effect colour is replaced by a fixed grey until reset.
                shadowColor.effectColor = new Color32(150, 150, 150, 255);
            }
        }

        private void ResetShadowColorList()
        {
            for (int i = 0; i < shadowColorList.Length; i++)
            {
                shadowColorList[i].effectColor = shadowOriginalColorList[i];
            }
        }

        // Dark Animation Method
        private void ChangeTextColorList()
        {
            foreach (Text textColor in textColorList)
            {
                // Text colour is replaced by a fixed grey until reset.
                textColor.color = new Color32(148, 148, 148, 255);
            }
        }

        private void ResetTextColorList()
        {
            for (int i = 0; i < textColorList.Length; i++)
            {
                textColorList[i].color = textOriginalColorList[i];
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            isPointerDown = true;
            switch (animationType)
            {
            case ButtonAnimationType.None:
            break;
            // Menu moves the button and tints images and shadows.
            case ButtonAnimationType.Menu:
                if (!isStartSaveButton)
                {
                    SaveButtonLocalPosition();
                }

                ChangeButtonPosition();
                // Each save runs immediately before its change, so the stored originals are the
                // colours from just before the press.
                SaveImageColorList();
                ChangeImageColorList();
                SaveShadowColorList();
                ChangeShadowColorList();
                break;
            case ButtonAnimationType.Move:
                if (!isStartSaveButton)
                {
                    SaveButtonLocalPosition();
                }
                ChangeButtonPosition();
                break;
            // ShadowDark moves the button and tints images and text, but leaves shadows alone.
            case ButtonAnimationType.ShadowDark:
                if (!isStartSaveButton)
                {
                    SaveButtonLocalPosition();
                }
                ChangeButtonPosition();
                SaveImageColorList();
                ChangeDarkImageColorList();
                SaveTextColorList();
                ChangeTextColorList();
                break;
            // Zoom only tweens the scale and never touches position or colours.
            case ButtonAnimationType.Zoom:
                ZoomButtonSize();
                break;
            }
        }

        private void ResetButtonAnimation()
        {
            if (!isPointerDown)
            {
                return;
            }

            isPointerDown = false;
            // Each case undoes exactly what the matching OnPointerDown case changed.
            switch (animationType)
            {
            case ButtonAnimationType.None:
            break;
            case ButtonAnimationType.Menu:
                ResetButtonPosition();
                ResetImageColorList();
                ResetShadowColorList();
                break;
            case ButtonAnimationType.Move:
                ResetButtonPosition();
                break;
            case ButtonAnimationType.ShadowDark:
                ResetButtonPosition();
                ResetImageColorList();
                ResetTextColorList();
                break;
            case ButtonAnimationType.Zoom:
                ResetButtonSize();
                break;
            }
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            // When pointer up and then exit both fire, the second call returns at the
            // isPointerDown guard.
            ResetButtonAnimation();
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            ResetButtonAnimation();
        }

        private void OnEnable()
        {
            // Restores a button that was deactivated while pressed. On a first enable,
            // isPointerDown is false and nothing happens.
            ResetButtonAnimation();
        }
    }
}
