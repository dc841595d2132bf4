/*
 * Test harness that joins a quest battle room through the reflector and writes each socket and
 * room event into the test view. Start opens the reflector with a MultiLine built from inspector
 * fields, then creates the socket client and the room right away without waiting for the
 * reflector. It then registers listeners and joins the room when the socket reports connected.
 * Because reflectorRoom is assigned before the first yield, it is non-null by the time Start first
 * gives up control.
 */
using AG.Net;
using Alice.Net.Socket.QuestBattle;
using Aries.Common;
using Aries.Reflector;
using System.Collections;
using UnityEngine;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Data.QuestBattle;
using System.Collections.Generic;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;

public class TestQuestSocketController : MonoBehaviour
{
    const string socketId = "1";
    const string socketNamespace = "/march";
    const string apiNamespace = "quest_battle";

    [SerializeField]
    private TestApiMainView mainView;
    [SerializeField]
    private string reflectorServerId;
    [SerializeField]
    private string roomId;

    private QuestBattleReflectorRoom reflectorRoom;
    private QuestBattleSocketClient socket;
    public float timeout;
    public string[] urlArr;
    
    // Use this for initialization
    public IEnumerator Start()
    {
        // Timeout and URL list come from the inspector fields.
        MultiLine reflectorUrl = new MultiLine(timeout, false, urlArr);
        SingletonMonoBehaviour<ReflectorConnector>.Instance.Open(reflectorUrl);
        
        //ソケットを開くのは時差があるので
        this.socket = new QuestBattleSocketClient(socketNamespace, () => { });

        // The room is created before the connection exists, so the connected handler below only
        // has to join it.
        this.reflectorRoom = new QuestBattleReflectorRoom(apiNamespace, this.roomId, this.socket.Connection);
            // Must follow room creation, because it assigns handlers on both the socket and
            // reflectorRoom.
            InitEventListener();

        this.socket.Connection.OnConnected += () =>
        {
            // The += adds to the handler that InitEventListener set, so a join-me response is
            // written to the view twice with the same text.
            this.reflectorRoom.OnJoinRoomMe += (QuestBattleJoinRoomMeRes res) =>
            {
                mainView.SetResultText(res.Dump()); 
            };
            this.reflectorRoom.Join();

            
        };
        
        // Start waits here until the room reports joined.
        yield return new WaitUntil(() => this.reflectorRoom.HasJoinedRoom);
    }

    private void InitEventListener()
    {
        this.socket.OnUserAct = (QuestBattleUserActRes data) =>
        {
            mainView.SetResultText(data.Dump());
        };

        this.socket.OnSystemScheduleInfo= (QuestBattleSystemScheduleInfoRes data) =>
        {
            mainView.SetResultText(data.Dump());
            
        };

        // Assigning with = replaces whatever handler the room had before.
        this.reflectorRoom.OnJoinRoomMe=(QuestBattleJoinRoomMeRes data) =>
        {
            mainView.SetResultText(data.Dump());
        };

        this.reflectorRoom.OnJoinRoomMember=(QuestBattleJoinRoomMemberRes data)=>
        {
            mainView.SetResultText(data.Dump());            
        };

        this.socket.OnUserRetire=(QuestBattleUserRetireRes data)=>{
            mainView.SetResultText(data.Dump());
        };

        this.reflectorRoom.OnChangeSharedFromUser=(QuestBattleSharedFromUserRes data)=>{
            mainView.SetResultText(data.Dump());                        
        };
    }
   
    public void OnClickEvent(string name)
    {
        // Each case sends one request with fixed arguments; names with no case are ignored without
        // a log.
        switch (name)
        {
            case "AttackPlayer":
                this.reflectorRoom.AttackPlayer(1,1);
                break;
            case "SkillExecPlayer":
                this.reflectorRoom.SkillExecPlayer(149,1,1);
                break;
            case "UserRetire":
                this.reflectorRoom.UserRetire();
                break;
            case "SetSharedFromUser":
                var element = new QuestBattleSharedFromUserRes();
                element.user=new QuestBattleSharedFromUserRecord();
                // Only enemyTargetMemberRank is set, to 3; the other record fields keep their
                // defaults.
                element.user.enemyTargetMemberRank=3;
                this.reflectorRoom.SetSharedFromUser(element);

                break;
            case "GetSharedFromUser":
                this.reflectorRoom.GetSharedFromUser(138);
                break;
        }        
    }
}
