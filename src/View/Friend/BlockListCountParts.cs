/*
 * Shows a block list count in a Text label as the count over a cap of 50. Start calls Initialize,
 * which sets a fixed count of 49, so the label reads "49/50".
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Friend
{
    public class BlockListCountParts : MonoBehaviour
    {
        private const int blocListCountMaxNum = 50;

        [SerializeField]
        private Text blockValueText = default;

        private void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            SetBlockListCountView(49);
        }

        private void SetBlockListCountView(int blocListCountNum)
        {
            // A count of zero or below logs an error and leaves the label's text unchanged.
            if (blocListCountNum <= 0)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            blockValueText.text = blocListCountNum + "/" + blocListCountMaxNum;
        }
    }
}
