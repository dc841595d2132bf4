/*
 * Keeps the result effect's close button unusable for one second after each enable, then turns it
 * back on through a delayed Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class EffectQuestResultParentView : MonoBehaviour
    {
        private const float waitTimeBeforeCloseEffect = 1f;
        [SerializeField] private Button closeButton;

        private void OnEnable()
        {
            if (closeButton != null)
            {
                // 終了時にも発火するので1秒くらいたってからタップできるようにする
                closeButton.enabled = false;
                // nameof keeps the Invoke string tied to the method if it is renamed.
                Invoke(nameof(MakeEffectClosable), waitTimeBeforeCloseEffect);
            }
        }

        private void MakeEffectClosable()
        {
            closeButton.enabled = true;
        }
    }
}
