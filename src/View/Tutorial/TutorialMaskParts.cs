/*
 * Highlights chosen UI objects by moving them under a holder transform and shows an optional
 * question with OK and Cancel buttons, either of which destroys this object. SetTargetObjsParts
 * remembers each target's first parent in a dictionary, so later calls can return objects that are
 * no longer targets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

namespace Alice.View.Tutorial
{
    public class TutorialMaskParts : MonoBehaviour
    {
        [SerializeField]
        private Transform targetObjsParts; //ターゲットオブジェクト格納用magotのParent
        [SerializeField]
        private GameObject buttonGroupParts;
        [SerializeField]
        private Text questionText;
        [SerializeField]
        private Text okButtonText;
        [SerializeField]
        private Text cancelButtonText;
        Dictionary<Transform, Transform> originalParents = new Dictionary<Transform, Transform>();

        /// <summary>
        /// ターゲット及びターゲット一覧指定
        /// </summary>
        /// <param name="targetObjs">ターゲット一覧</param>
        public void SetTargetObjsParts(List<Transform> targetObjs = null)
        {
            if(targetObjs != null && targetObjs.Count > 0)
            {
                foreach(Transform targetObj in targetObjs)
                {
                    //OriginalParentに親情報を記憶する
                    if (!originalParents.ContainsKey(targetObj))
                    {
                        originalParents.Add(targetObj, targetObj.parent);
                    }
                    // worldPositionStays true keeps the object at the same place on screen after
                    // reparenting.
                    targetObj.SetParent(targetObjsParts, true);
                    //表示させる
                    targetObj.gameObject.SetActive(true);
                }
            }

            //targetObjsから除かれたオブジェクトを、元の親に移す
            foreach (Transform child in targetObjsParts.Cast<Transform>().ToList())
            {
                if (targetObjs == null || !targetObjs.Contains(child))
                {
                    // Every child of the holder needs a dictionary entry, so it must have been
                    // added by this method; a null or empty list returns them all.
                    child.SetParent(originalParents[child], true);
                    //辞書から削除
                    originalParents.Remove(child);
                }
            }
        }

        /// <summary>
        /// ボタンなどの表示 質問文及ボタンおよびボタンテキスト指定
        /// </summary>
        /// <param name="questionText">質問文</param>
        /// <param name="okButtonText">Okボタンテキスト</param>
        /// <param name="cancelButtonText">キャンセルボタンテキスト</param>
        public void SwitchOnButtonGroupParts(string questionText = "", string okButtonText = "OK", string cancelButtonText = "Cancal")
        {
            this.questionText.text = questionText;
            this.okButtonText.text = okButtonText;
            this.cancelButtonText.text = cancelButtonText;
            buttonGroupParts.SetActive(true);
        }

        /// <summary>
        /// ボタン表示時、Okボタンクリックしたら、画面削除（画面終了）の処理
        /// </summary>
        public void OnOkButtonClicked()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// ボタン表示時、Cancelボタンクリックしたら、画面削除（画面終了）の処理
        /// </summary>
        public void OnCancelButtonClicked()
        {
            Destroy(gameObject);
        }
    }
}
