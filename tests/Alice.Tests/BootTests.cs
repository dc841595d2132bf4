/*
 * Boots the game into the Login scene with the "empty" data set, then checks the active scene,
 * that the login controller exists, and that the game-server domain equals Game.Server's URL
 * authority.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Alice.Tests
{
    public class BootTests
    {
        [Fact]
        public void BootRunsTheStartUpAndLoadsLoginWithItsController()
        {
            Game.Boot("Login", "empty");

            Assert.Equal("Login", SceneManager.GetActiveScene().name);
            Assert.NotNull(Game.Find<Alice.Controller.Login.LoginMenuController>());
            Assert.Equal(new System.Uri(Game.Server.BaseUrl).Authority, AppUrl.GetGameServerDomain());
        }
    }
}
