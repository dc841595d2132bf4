/*
 * Plain holder that lets other code attach a character's Spine object, its materials and its mesh
 * renderer to one component; it only stores what the setters are given.
 */
using Aries.Common;
using UnityEngine;

namespace Alice.Manager.Common
{
    public class CharacterSpineManager : MonoBehaviour
    {
        private GameObject spineObject;

        public GameObject SpineObject
        {
            get { return spineObject; }
            set { spineObject = value; }
        }

        /// <summary>
        /// Null until a setter assigns it; nothing here fills it.
        /// </summary>
        private Material[] materials;

        public Material[] Materials
        {
            get { return materials; }
            set { materials = value; }
        }

        private MeshRenderer meshRenderer;

        public MeshRenderer MeshRenderer
        {
            get { return meshRenderer; }
            set { meshRenderer = value; }
        }
    }
}
