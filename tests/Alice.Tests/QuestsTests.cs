using System.Linq;
using Alice.Controller.QuestOutBattle;
using Alice.View.QuestOutBattle;
using AG.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    public class QuestsTests
    {
        /// <summary>
        /// Starts as the player does: the Login scene reads the server lines (netconfig.json), then the
        /// quest scene is loaded on them.
        /// </summary>
        static void BootQuestScene(string scene, string data)
        {
            // The game makes its process-long root (AGRoot, holding NetHelper) once per process; an engine
            // reset by an earlier test's boot has destroyed it, so let Login make it again.
            if (NetHelper.Instance == null || !NetHelper.Instance.LoadedNetConfig)
                typeof(AG.AGUtil).GetField("_isInitAGRoot", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            Game.Boot("Login", data);
            Assert.True(Game.RunUntil(() => NetHelper.Instance != null && NetHelper.Instance.LoadedNetConfig));
            Game.Boot(scene, data);
        }

        static GameObject Child(Component root, string name)
        {
            return root.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
        }

        [Fact]
        public void QuestMenuShowsTheAttentionAndItsStoryButtonOpensTheAreaMenu()
        {
            BootQuestScene("QuestMenu", "quests");
            var menu = Game.Find<QuestMenuController>();
            var view = Game.Find<QuestMenuView>();

            Assert.True(Game.RunUntil(() => !Child(view, "eventQuestButtonBackgroundOffImage").activeSelf));
            Assert.Contains("api/quest/get_attention", Game.Requests());
            Assert.True(Child(view, "eventQuestButtonBackgroundOnImage").activeSelf);

            menu.OnSelectMenuButton(QuestSelectMenuButton.Type.Story);
            Assert.True(Game.RunUntil(() => SceneManager.GetSceneByName("QuestAreaMenu").isLoaded && Game.Find<QuestAreaMenuController>() != null));
        }
    }
}
