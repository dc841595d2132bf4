using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    /// <summary>
    /// Only shows the boss name given to BossNameChange.
    /// </summary>
    public class QuestBattleBossApear : MonoBehaviour
    {
        [SerializeField]
        private Text bossName;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void BossNameChange(string name)
        {
            this.bossName.text = name;
        }
    }
}
