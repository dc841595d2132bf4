/*
 * Exposes two serialized references of a cut-in, a position Transform and a skill-name TextMesh,
 * for other code to read and fill.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
    public class CutinNightmareView : MonoBehaviour
    {
        [SerializeField]
        Transform spinePos;

        [SerializeField]
        private TextMesh artSkillName;

        public Transform SpinePos
        {
            get { return this.spinePos; }
        }

        public TextMesh ArtSkillName
        {
            get { return this.artSkillName; }
        }
    }
}
