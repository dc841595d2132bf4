/*
 * Declares a guild controller that adds nothing beyond an empty public constructor, so all of its
 * behaviour comes from BaseGuildController.
 */
using Aries.Common;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Model.Common;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.GuildRanking;
using UnityEngine;

namespace Alice.Controller.Guild {
  public class PersonalSettingController : BaseGuildController
  {
    public PersonalSettingController() {}
  }
}
