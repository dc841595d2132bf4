/*
 * Holds the full profile of one user as a single row: name and ids, current character, job,
 * costume and title, level and experience, stamina, card, deck, item and friend limits, battle win
 * and loss records, currencies and stat bonuses.
 */
using System;
using SQLite4Unity3d;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using Object = UnityEngine.Object;

namespace Alice.Data.User
{
    [Dump]
    public class UserDataRecord : RecordBase
    {
        /// <summary>
        /// userId is the key, so each user has at most one row; playerId is a separate, unkeyed
        /// number.
        /// </summary>
        [PrimaryKey]
        public int userId { get; set; }
        public string name { get; set; }
        public int playerId { get; set; }
        public string comment { get; set; }
        public int currentCharacterMstId { get; set; }
        public int currentJobRoleType { get; set; }
        public int currentJobMstId { get; set; }
        public int currentCostumeMstId { get; set; }
        public int currentUserTitleMstId { get; set; }
        public int currentTotalPower { get; set; }
        public int gvgCharacterMstId { get; set; }
        public int gameStatus { get; set; }
        public int level { get; set; }
        public int leaderCardMstId { get; set; }
        public int deckCost { get; set; }
        public int maxCard { get; set; }
        public int maxProtector { get; set; }
        public int maxNightMare { get; set; }
        public int maxOtherCard { get; set; }
        public int maxItem { get; set; }
        public int maxFriend { get; set; }
        public int favoritePridelorMember1 { get; set; }
        public int favoritePridelorMember2 { get; set; }
        public int favoritePridelorMember3 { get; set; }
        public bool isFrontRowChange { get; set; }
        /// <summary>
        /// Despite its is- prefix this is an int, while isFrontRowChange is a bool, so it must be
        /// compared as a number.
        /// </summary>
        public int isGameMaster { get; set; }
        public int exp { get; set; }
        public int stamina { get; set; }
        public int staminaMax { get; set; }
        /// <summary>
        /// Stored beside stamina and staminaMax as a DateTime; this class does no stamina
        /// arithmetic with it.
        /// </summary>
        public DateTime staminaUpdatedTime { get; set; }
        public int gvgWin { get; set; }
        public int gvgLose { get; set; }
        public int gvgDraw { get; set; }
        public int gvgWinning { get; set; }
        public int gvgMaxWinning { get; set; }
        public int money { get; set; }
        public int characterPoint { get; set; }
        public DateTime lastAccessTime { get; set; }
        /// <summary>
        /// Kept as a string, unlike lastAccessTime, which is a DateTime.
        /// </summary>
        public string recentLoginTime { get; set; }
        public int maxDeckNum { get; set; }
        public int maxDeckCardNum { get; set; }
        public int maxSubDeckCardNum { get; set; }
        /// <summary>
        /// Hp, attack and defence bonuses come in character and art pairs; magic attack and magic
        /// defence have only a character bonus.
        /// </summary>
        public int hpCharacterBonus { get; set; }
        public int hpArtBonus { get; set; }
        public int attackCharacterBonus { get; set; }
        public int magicAttackCharacterBonus { get; set; }
        public int attackArtBonus { get; set; }
        public int defenceCharacterBonus { get; set; }
        public int magicDefenceCharacterBonus { get; set; }
        public int defenceArtBonus { get; set; }
        public DateTime cleaningUpdatedTime { get; set; }
        public int cleaningStatus { get; set; }
        /// <summary>
        /// Two separate coin balances are stored, freeCurrentCoin and currentCoin; neither is
        /// derived from the other here.
        /// </summary>
        public int freeCurrentCoin { get; set; }
        public int currentCoin { get; set; }
    }
}
