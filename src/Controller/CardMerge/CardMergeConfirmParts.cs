/*
 * Unity component that holds inspector references to a card status view and a card skill status
 * view, and calls its public Initialize once from Start; other code may also call Initialize
 * directly.
 */
using Alice.Model.CardMerge;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.Job;
using Alice.View.CardMerge;
using Alice.Model.Character;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix;
using RenvaNix.Core.Extension;

namespace Alice.Controller.CardMerge
{
    public class CardMergeConfirmParts : MonoBehaviour
    {
        [SerializeField]
        private CardStatus cardStatus = null;

        [SerializeField]
        private CardSkillStatus cardSkillStatus = null;
        
        /// <summary>
        /// 生成されたタイミングでイベントを呼ぶ
        /// </summary>
        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
        }
    }
}
