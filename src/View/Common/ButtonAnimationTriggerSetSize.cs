/*
 * Gives a UI button press feedback: on pointer down it applies the effect chosen by animationType,
 * which can nudge the button down one unit, tint child images, texts or shadows, or tween its
 * scale up. On pointer up, pointer exit or re-enable it undoes that effect. The Save methods cache
 * position and child colors at press time, just before they are changed, and the Reset methods
 * restore from those caches, so a reset depends on the matching press having run first.
 * isPointerDown gates the reset so it runs at most once per press and never without a press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;


namespace Alice.View.Common
{
    public class ButtonAnimationTriggerSetSize : 
        MonoBehaviour, 
        IEventSystemHandler, 
        IPointerDownHandler, 
        IPointerUpHandler, 
        IPointerExitHandler
    {
        
        public enum ButtonAnimationType
        {
            None,
            Menu,
            Move,
            ShadowDark,
            Zoom,
        }

        
        /// <summary>
        /// Set on press and cleared by ResetButtonAnimation, so a pointer up that follows an exit
        /// does not restore a second time.
        /// </summary>
        private bool isPointerDown;

        
        [SerializeField]
        protected ButtonAnimationType animationType;
        /// <summary>
        /// Captured at each press rather than once at startup, so the button returns to where it
        /// stood when it was pressed.
        /// </summary>
        private Vector3 buttonLocalPosition;
        private Image[] imageColorList;
        private Text[] textColorList;
        private Shadow[] shadowColorList;
        /// <summary>
        /// Each original-color array matches the component array of the same kind by index and is
        /// rebuilt with it on every press, so a reset restores exactly the components found at
        /// press time.
        /// </summary>
        private UnityEngine.Color32[] imageOriginalColorList;
        private UnityEngine.Color32[] textOriginalColorList;
        private UnityEngine.Color32[] shadowOriginalColorList;
        /// <summary>
        /// Target uniform scale for Zoom, reached over sizeChangeTime seconds; for example, 1.1
        /// makes a 100-pixel-wide button 110 pixels wide.
        /// </summary>
        public float sizeSet = 1.1f;
        public float sizeChangeTime = 0.2f;

        /// <summary>
        /// ボタンの位置情報をキャッシュ
        /// </summary>
        private void SaveButtonLocalPosition()
        {
            buttonLocalPosition = transform.localPosition;
        }

        /// <summary>
        /// ボタンのサイズ情報をキャッシュ
        /// 注：今は使っていないがいつか使うため残しておく。
        /// </summary>
        private void SaveButtonSize()
        {
        }

        /// <summary>
        /// 画像の色情報をキャッシュ
        /// </summary>
        private void SaveImageColorList()
        {
            // Includes an Image on this object itself as well as on its descendants; the default
            // overload skips inactive children.
            imageColorList = GetComponentsInChildren<Image>();
            imageOriginalColorList = new UnityEngine.Color32[imageColorList.Length];

            for (int i = 0; i < imageColorList.Length; i++)
            {
                // The ref local writes straight into the array slot, and Color converts implicitly
                // to Color32.
                ref var imageOriginalColor = ref imageOriginalColorList[i];
                imageOriginalColor = imageColorList[i].color;
            }
        }

        /// <summary>
        /// テキストの色情報をキャッシュ
        /// </summary>
        private void SaveTextColorList()
        {
            textColorList = GetComponentsInChildren<Text>();
            textOriginalColorList = new UnityEngine.Color32[textColorList.Length];

            for (int i = 0; i < textColorList.Length; i++)
            {
                ref var textOriginalColor = ref textOriginalColorList[i];
                textOriginalColor = textColorList[i].color;
            }
        }

        /// <summary>
        /// 影の色情報をキャッシュ
        /// </summary>
        private void SaveShadowColorList()
        {
            shadowColorList = GetComponentsInChildren<Shadow>();
            shadowOriginalColorList = new Color32[shadowColorList.Length];

            for (int i = 0; i < shadowColorList.Length; i++)
            {
                ref var shadowOriginalColor = ref shadowOriginalColorList[i];
                // Shadow keeps its tint in effectColor, so that is the value cached and later
                // restored.
                shadowOriginalColor = shadowColorList[i].effectColor;
            }
        }

        /// <summary>
        /// ボタンの位置を変更
        /// </summary>
        private void ChangeButtonPosition()
        {
            // A zero-duration tween applies the offset at once; a button at (0, 40, 0) jumps to
            // (0, 39, 0).
            transform.DOLocalMove(new Vector3(buttonLocalPosition.x, buttonLocalPosition.y - 1f, buttonLocalPosition.z), 0);
        }

        /// <summary>
        /// 戻す
        /// </summary>
        private void ResetButtonPosition()
        {
            transform.DOLocalMove(buttonLocalPosition, 0);
        }

        /// <summary>
        /// ボタンのサイズを変更
        /// </summary>
        private void ZoomButtonSize()
        {
            // The scale is set absolutely rather than relative to the current scale.
            transform.DOScale(Vector3.one * sizeSet, sizeChangeTime).SetEase(Ease.OutQuint);
        }

        /// <summary>
        /// 戻す
        /// </summary>
        private void ResetButtonSize()
        {
            // Returns to a fixed scale of one, not to the scale the button had before the press.
            transform.DOScale(Vector3.one, sizeChangeTime).SetEase(Ease.OutQuint);
        }

        /// <summary>
        /// 画像の色を変更
        /// </summary>
        private void ChangeImageColorList()
        {
            foreach (var items in imageColorList)
            {
                // Every child Image gets the same fixed grey regardless of its own tint; only the
                // cached originals bring the individual tints back.
                items.color = new UnityEngine.Color32(200, 200, 200, 255);
            }
        }

        /// <summary>
        /// 画像の色を暗く変更
        /// </summary>
        private void ChangeDarkImageColorList()
        {
            foreach (var items in imageColorList)
            {
                items.color = new UnityEngine.Color32(150, 150, 150, 255);
            }
        }

        /// <summary>
        /// 画像の色を戻す
        /// </summary>
        private void ResetImageColorList()
        {
            // Restores by index, relying on imageOriginalColorList having been built from this
            // same array during the press.
            for (int i = 0; i < imageColorList.Length; i++)
            {
                imageColorList[i].color = imageOriginalColorList[i];
            }
        }

        /// <summary>
        /// 影の色を変更
        /// </summary>
        private void ChangeShadowColorList()
        {
            foreach (var items in shadowColorList)
            {
                items.effectColor = new UnityEngine.Color32(150, 150, 150, 255);
            }
        }

        /// <summary>
        /// 影の色を戻す
        /// </summary>
        private void ResetShadowColorList()
        {
            for (int i = 0; i < shadowColorList.Length; i++)
            {
                shadowColorList[i].effectColor = shadowOriginalColorList[i];
            }
        }

        /// <summary>
        /// テキストの色を変更
        /// </summary>
        private void ChangeTextColorList()
        {
            foreach (var items in textColorList)
            {
                items.color = new UnityEngine.Color32(148, 148, 148, 255);
            }
        }

        /// <summary>
        /// テキストの色を戻す
        /// </summary>
        private void ResetTextColorList()
        {
            for (int i = 0; i < textColorList.Length; i++)
            {
                textColorList[i].color = textOriginalColorList[i];
            }
        }

        /// <summary>
        /// ボタンを押下時のアニメーションを処理する
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            isPointerDown = true;

            // Each case saves state right before changing it, and the matching case in
            // ResetButtonAnimation restores the same set; for example, Menu touches position,
            // images and shadows but not texts.
            switch (animationType)
            {
                case ButtonAnimationType.None:
                    break;
                case ButtonAnimationType.Menu:
                    SaveButtonLocalPosition();
                    ChangeButtonPosition();
                    SaveImageColorList();
                    ChangeImageColorList();
                    SaveShadowColorList();
                    ChangeShadowColorList();
                    break;
                case ButtonAnimationType.Move:
                    SaveButtonLocalPosition();
                    ChangeButtonPosition();
                    break;
                case ButtonAnimationType.ShadowDark:
                    SaveButtonLocalPosition();
                    ChangeButtonPosition();
                    SaveImageColorList();
                    ChangeDarkImageColorList();
                    SaveTextColorList();
                    ChangeTextColorList();
                    break;
                case ButtonAnimationType.Zoom:
                    ZoomButtonSize();
                    break;
            }
        }

        /// <summary>
        /// ボタンを押下を解除した時のアニメーションを処理する
        /// </summary>
        private void ResetButtonAnimation()
        {
            // Before any press the caches are still null and the cached position is zero, so a
            // reset here would throw or snap the button to the origin.
            if (!isPointerDown)
            {
                return;
            }
            isPointerDown = false;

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

        /// <summary>
        /// ボタンを離した時のアニメーションを処理する
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            ResetButtonAnimation();
        }

        /// <summary>
        /// カーソルが他のUIに移動した時のアニメーションを処理する
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerExit(PointerEventData eventData)
        {
            ResetButtonAnimation();
        }

        /// <summary>
        /// 表示切り替え
        /// </summary>
        private void OnEnable()
        {
            // Restores a press still pending from before the object was disabled, for example one
            // whose pointer up never reached it.
            ResetButtonAnimation();
        }
    }
}
