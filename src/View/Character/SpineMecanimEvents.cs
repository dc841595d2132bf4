/*
 * Receives animation events from a character's Spine rig and forwards them by key string to the
 * action view that drives the current mode. Each handler checks characterUseType, looks up the
 * matching view on the grandparent transform the first time it is needed and caches it, then
 * passes the key "Hit", "Hitting", "Charge" or "Active". The view's SpineEventKeyCheck runs as a
 * coroutine on this component. isSummon, set from outside, makes Hit and Active return early.
 * Modes without a case in a handler do nothing.
 */
using Aries.Coroutines;
using UnityEngine;
using Spine.Unity;

namespace Alice.View.Character
{
    /// <summary>
    /// キャラクターリソースに設定されたSpineの特定フレーム実行イベントを受け取るクラス
    /// </summary>
    public class SpineMecanimEvents : MonoBehaviour
    {

        /// <summary> 利用モード </summary>
        public enum GameType
        {
            Gvg,           // Versus
            Quest,         // クエスト
            Clean,         // 清掃
            TutorialGvg,   // チュートリアル:Versus
            TutorialQuest, // チュートリアル:クエスト
            TutorialClean, // チュートリアル:清掃
        }

        // サモンかどうか
        public bool isSummon;

        // モードごとの利用を想定して
        public GameType characterUseType;

        // versus用画面アクション制御
        private CharacterActionView characterAction;

        // quest用画面アクション制御
        private QuestCharacterActionView questCharacterAction;

        // キャラクター・プロトタイプ(別SPINE)を吹っ飛ばす (クエスト・チュートリアル)
        public void Hit()
        {
            // Summoned characters skip Hit entirely, so neither action view hears of it.
            if (isSummon) return;
            switch (characterUseType)
            {
                case GameType.Gvg:
                    // The view is resolved once from transform.parent.parent and then reused, so
                    // this object must sit exactly two levels below the CharacterActionView.
                    if (null == characterAction)
                        characterAction = transform.parent.parent.GetComponent<CharacterActionView>();
                    // StartCoroutine runs on this component, so the check stops if this object is
                    // disabled or destroyed before it finishes.
                    StartCoroutine(characterAction.SpineEventKeyCheck("Hit"));
                    break;
                case GameType.Quest:
                    if (null == questCharacterAction)
                        questCharacterAction = transform.parent.parent.GetComponent<QuestCharacterActionView>();
                    StartCoroutine(questCharacterAction.SpineEventKeyCheck("Hit"));
                    break;
                // Tutorial quest calls the view's in-tutorial method directly instead of starting
                // a coroutine.
                case GameType.TutorialQuest:
                    if (null == questCharacterAction)
                        questCharacterAction = transform.parent.parent.GetComponent<QuestCharacterActionView>();
                    questCharacterAction.SpineEventKeyCheckInTutorial("Hit");
                    break;
            }
        }

        // キャラクター・プロトタイプ(別SPINE)を吹っ飛ばしている最中
        public void Hitting()
        {
            // Unlike Hit and Active, Hitting has no isSummon check, so summons still forward it.
            switch (characterUseType)
            {
                case GameType.Gvg:
                    if (null == characterAction)
                        characterAction = transform.parent.parent.GetComponent<CharacterActionView>();
                    StartCoroutine(characterAction.SpineEventKeyCheck("Hitting"));
                    break;
                case GameType.Quest:
                    if (null == questCharacterAction)
                        questCharacterAction = transform.parent.parent.GetComponent<QuestCharacterActionView>();
                    StartCoroutine(questCharacterAction.SpineEventKeyCheck("Hitting"));
                    break;
            }
        }

        // キャラクター・必殺技を表示
        public void Charge()
        {
            // Charge reaches the views only in Gvg and Quest modes; the tutorial and Clean modes
            // ignore it.
            switch (characterUseType)
            {
                case GameType.Gvg:
                    if (null == characterAction)
                        characterAction = transform.parent.parent.GetComponent<CharacterActionView>();
                    StartCoroutine(characterAction.SpineEventKeyCheck("Charge"));
                    break;
                case GameType.Quest:
                    if (null == questCharacterAction)
                        questCharacterAction = transform.parent.parent.GetComponent<QuestCharacterActionView>();
                    StartCoroutine(questCharacterAction.SpineEventKeyCheck("Charge"));
                    break;
            }
        }

        // プロトタイプ(キャラクター)の顕現
        public void Active()
        {
            // A summon logs a warning and stops here, so no view receives Active.
            if (isSummon)
            {
                Debug.LogWarning("Howling Effect!!!!!!!~~~~~~~");
                return;
            }
            switch (characterUseType)
            {
                case GameType.Gvg:
                    if (null == characterAction)
                        characterAction = transform.parent.parent.GetComponent<CharacterActionView>();
                    StartCoroutine(characterAction.SpineEventKeyCheck("Active"));
                    break;
                case GameType.Quest:
                    if (null == questCharacterAction)
                        questCharacterAction = transform.parent.parent.GetComponent<QuestCharacterActionView>();
                    StartCoroutine(questCharacterAction.SpineEventKeyCheck("Active"));
                    break;
            }
        }
    }
}
