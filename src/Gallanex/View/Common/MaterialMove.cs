/*
 * Scrolls the main texture of this object's renderer. Start tiles it tilingCount times along x,
 * and each frame sets its offset to Time.time times rotationSpeed on each enabled axis.
 * ResetMaterial repeats the Start setup, so a changed tilingCount or material can be applied
 * again.
 */
using UnityEngine;

namespace Gallanex.View.Common
{
    public class MaterialMove : MonoBehaviour
    {
        public float rotationSpeed;
        public bool _x;
        public bool _y;
        private float _xOffset;
        private float _yOffset;
        private Material materialSet;

        public float tilingCount = 10;

        // Use this for initialization
        private void Start()
        {
            // Renderer.material gives this renderer its own instance, so the tiling and offset do
            // not change other objects that share the material.
            materialSet = GetComponent<Renderer>().material;
            materialSet.mainTextureScale = new Vector2(tilingCount, 1);
        }
    
        public void ResetMaterial()
        {
            materialSet = GetComponent<Renderer>().material;
            materialSet.mainTextureScale = new Vector2(tilingCount, 1);
        }
    
        // Update is called once per frame
        private void Update()
        {
            // The offset comes from absolute time, not from accumulation: speed 0.5 at 4 s gives
            // 2. A disabled axis keeps its last offset.
            var moveValue = Time.time*rotationSpeed;
            if (_x)
                _xOffset = moveValue;
            if (_y)
                _yOffset = moveValue;
            materialSet.mainTextureOffset = new Vector2(_xOffset, _yOffset);
        }
    }
}
