/*
 * Battle character view whose Init stores the resource manager, takes the first child of
 * OwnSpineUnitContainer tagged "Spine" as the Spine character, reads its Animator and resolves the
 * character sound config from DefaultContainer. Spine event checks finish at once and death checks
 * do nothing.
 */
using Alice.Manager.BattleCommon;
using Alice.Manager.Common;
using UnityEngine;
using Alice.Config;
using Alice.Config.Common;
using System.Collections;
using Aries.Common;

namespace Alice.View.Character
{
    public class CleanCharacterActionView : CharacterActionViewBase
    {
        [SerializeField]
        private GameObject effAura;
        public GameObject EffAura
        {
            get { return effAura; }
        }
        [SerializeField]
        private GameObject specialGauge;
        public GameObject SpecialGauge
        {
            get { return specialGauge; }
        }

        private Data.QuestBattle.QuestBattleUserActInfluenceData[] InfluenceData;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init(BattleResourceManager battleResourceManager)
        {
            this.battleResourceManager = battleResourceManager;
            // The break keeps only the first child tagged "Spine"; any later tagged children are
            // ignored.
            foreach(Transform spineObj in OwnSpineUnitContainer)
            {
                if(spineObj.tag == "Spine")
                {
                    this.spineCharacter = spineObj.gameObject;
                    break;
                }
            }
            // The Animator is read from the object chosen above, so Init needs a child tagged
            // "Spine" to be found first.
            this.animator = this.spineCharacter.GetComponent<Animator>();
            soundConfig = DefaultContainer.Resolve<ICharacterSoundConfig>();
        }

        /// <summary>
        /// Yields nothing, so a coroutine running this resumes immediately for any key name.
        /// </summary>
        public override IEnumerator SpineEventKeyCheck(string keyName)
        {
            //アイベントメッセージ無しの場合
            yield break;
        }

        public override void DeadCheck(bool status)
        {
        }
    }

}
