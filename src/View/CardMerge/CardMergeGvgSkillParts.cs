/*
 * Calls its public Initialize from Unity's Start message, which Unity sends once before the
 * component's first frame update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class CardMergeGvgSkillParts : MonoBehaviour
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
