/*
 * Invokes its public Initialize from Unity's Start message, sent once before the component's first
 * frame update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class CardMergeGvgSupportSkillParts : MonoBehaviour
    {
        #region UnityMessage

        void Start()
        {
            Initialize();
        }
        #endregion

        public void Initialize()
        {
        }
    }
}
