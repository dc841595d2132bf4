/*
 * Skill-list part of the merge effect panel holding an array of skill objects; Start calls
 * Initialize once, and CharacterMergeEffectContentParts also calls Initialize during its own
 * setup.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Config;
using Alice.EventHandler;
using Alice.EventHandler.Job;
using Alice.Util;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Model.Character;
using EnhancedUI.EnhancedScroller;
using Alice.AssetBundle.Character;
using Alice.View.Card;

namespace Alice.View.Job
{
	/*
	* ユニットの記憶強化   
	*/
	public class CharacterMergeEffectSkillParts: MonoBehaviour
    {
        [SerializeField]
        private GameObject[] characterSkillList;

        private void Start()
		{
            this.Initialize();
        }

        /// <summary>
        /// 初期化（仮データ）
        /// </summary>
        public void Initialize()
        {

        }
	}
}
