/*
 * Plays a tutorial hint in which a pointer hand travels through three given points, leaving a
 * fading mark at each, and then ends the view's and the guide text's animations. HandMoveStart
 * stores the points and starts a repeating MainTask timer. MainTask launches one pass of chained
 * DOTween moves, and moveEndCheck holds it off until OneCircleEnd reports the pass finished.
 * handMoveNumber is the pos index the next tween completion reads, and loopCount decides how many
 * rounds pass before the end animations fire.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Clean
{
    /// <summary>
    /// クリーンチュートリアル01View クラス
    /// </summary>
    public class TutorialClean01 : MonoBehaviour
    {
        /// <summary>
        /// This value, in seconds, is both the delay before the first MainTask call and the length
        /// of each hand tween.
        /// </summary>
        private const float moveTime = 0.5f;
        
        #region SerializeField

        /// <summary>
        /// ハンド
        /// </summary>
        [SerializeField]
        private Transform pointHand;

        /// <summary>
        /// 目印
        /// </summary>
        [SerializeField]
        private GameObject targetMark;

        /// <summary>
        /// ガイドテキストのキャラクター
        /// </summary>
        [SerializeField]
        private GameObject guideText;
        #endregion

        /// <summary>
        /// ループカウント数
        /// </summary>
        private int loopCount;

        /// <summary>
        /// ハンドの場所
        /// </summary>
        private int handMoveNumber;

        /// <summary>
        /// 移動後の判定
        /// </summary>
        private bool moveEndCheck;

        /// <summary>
        /// 座標の値
        /// </summary>
        private Vector2[] pos = new Vector2[3]; 

        /// <summary>
        /// ハンド移動開始
        /// </summary>
        /// <param name="p1">最初の座標</param>
        /// <param name="p2">2番目の座標</param>
        /// <param name="p3">3番目の座標</param>
        public void HandMoveStart(Vector2 p1, Vector2 p2, Vector2 p3)
        {
            // テキスト表示
            this.guideText.SetActive(true);

            // With 2, the first MainTask round drops it to 1 and runs a pass, and the next round
            // drops it to 0 and ends the tutorial, so exactly one pass plays.
            this.loopCount = 2;

            // 座標情報登録
            this.pos[0] = p1;

            this.pos[1] = p2;

            this.pos[2] = p3;

            // 最初の座標開始位置にセットする
            this.pointHand.transform.localPosition = p1;
            
            // MainTask first runs after 0.5 seconds and then every 0.1 seconds. The string must
            // match the method name.
            InvokeRepeating("MainTask", moveTime, 0.1f);
        }

        /// <summary>
        /// メインタスク
        /// </summary>
        private void MainTask()
        {
            // moveEndCheck stays true while a pass is under way, so ticks during the tweens do
            // nothing.
            if (moveEndCheck == false)
            {
                moveEndCheck = true;

                if (this.loopCount > 0)
                {
                    this.loopCount--;

                    // The end branch needs an Animator on both this object and the guide text.
                    // moveEndCheck is left true, so later ticks skip all work.
                    if (this.loopCount <= 0)
                    {
                        // 移動終了
                        // Viewの演出終了
                        this.transform.GetComponent<Animator>().SetBool("ViewEnd", true);
                        // テキスト終了
                        this.guideText.GetComponent<Animator>().SetBool("TalkEnd", true);
                    }
                    else
                    {
                        // 座標移動させる
                        moveTargetPos(pos[handMoveNumber]);
                    }
                }
                else
                {
                    CancelInvoke("MainTask");
                }
            }
        }

        /// <summary>
        /// 移動座標位置
        /// </summary>
        /// <param name="moveTo">移動する座標位置</param>
        private void moveTargetPos(Vector2 moveTo)
        {
            // The index is advanced before the tween, so the completion lambda, which reads
            // handMoveNumber when it fires, picks the next point. In the first pass it starts at
            // 0, so the hand first tweens to p1, where it already stands.
            this.handMoveNumber = this.handMoveNumber + 1;
            this.pointHand.transform.DOLocalMove(moveTo, moveTime).SetEase(Ease.OutSine).
                OnComplete(() => { moveTargetPosNext(pos[handMoveNumber]); });
        }

        /// <summary>
        /// 移動座標位置(Next)
        /// </summary>
        /// <param name="moveTo">移動する座標位置</param>
        private void moveTargetPosNext(Vector2 moveTo)
        {
            // Marks the point just reached before the hand heads to p2.
            this.MarkCreate();

            // The index goes from 1 to 2, so this tween's completion moves the hand on to p3.
            this.handMoveNumber = this.handMoveNumber + 1;
            this.pointHand.transform.DOLocalMove(moveTo, moveTime).SetEase(Ease.OutSine).
                OnComplete(() => { moveTargetPosLast(pos[handMoveNumber]); });
        }

        /// <summary>
        /// 移動先の座標位置(Last)
        /// </summary>
        /// <param name="moveTo">移動する座標位置</param>
        private void moveTargetPosLast(Vector2 moveTo)
        {
            // Marks p2 before the final move.
            this.MarkCreate();
            // After the last move, a coroutine on this component closes the pass with a 0.5 second
            // pause.
            this.pointHand.transform.DOLocalMove(moveTo, moveTime).SetEase(Ease.OutSine).
                OnComplete(() => { StartCoroutine(OneCircleEnd(0.5f)); });
        }

        /// <summary>
        /// 移動終了
        /// </summary>
        /// <param name="waitTime">ウェイトタイム</param>
        /// <returns></returns>
        private IEnumerator OneCircleEnd(float waitTime)
        {
            // Marks p3, the end of the pass.
            MarkCreate();
            yield return new WaitForSeconds(waitTime);
            // Resetting the index and the flag lets the next MainTask tick start the following
            // round.
            this.handMoveNumber = 0;
            this.moveEndCheck = false;
        } 

        /// <summary>
        /// 移動後の目印生成
        /// </summary>
        private void MarkCreate()
        {
            GameObject mark = Instantiate(this.targetMark);
            // Passing false keeps the prefab's local values instead of preserving its world
            // position while reparenting.
            mark.transform.SetParent(this.transform, false);
            // The mark copies the hand's localPosition, so it sits on the hand when both share a
            // parent.
            mark.transform.localPosition = this.pointHand.transform.localPosition;
            mark.transform.localScale = Vector3.one;
            // The mark's Image fades to zero alpha over 0.2 seconds after a 0.1 second delay and
            // is then destroyed, so each mark lasts about 0.3 seconds.
            mark.transform.GetComponent<Image>().DOFade(0f, 0.2f).SetDelay(0.1f).
                OnComplete(() => { Destroy(mark.gameObject); });

        }
    }
}
