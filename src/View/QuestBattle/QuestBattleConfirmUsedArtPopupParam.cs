/*
 * Holds the skill ID, ownership flag and player ID that QuestBattleSummonSkillDetailPopupView.Show
 * reads from its data argument. The fields are public and unset by default, so usePlayerID is 0
 * unless assigned.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenvaNix.Util;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.Config.Battle;
using Alice.Manager;
using Alice.Manager.QuestBattle;
using Alice.Model.Art;
using Alice.Model.Card;
using Alice.Model.Deck;
using Alice.Model.QuestBattle;
using Alice.View.Common;
using Alice.View.Profile;
using Alice.View.QuestBattle;
using UnityEngine.EventSystems;
using System;
using Alice.Data.QuestBattle;
using Alice.Model.User;
using UniRx;
using RenvaNix;
using Random = UnityEngine.Random;

namespace Alice.View.QuestBattle {
  public class QuestBattleConfirmUsedArtPopupParam {
    public int artMstId;

    public bool isOwn;

    public int usePlayerID;
    }
}
