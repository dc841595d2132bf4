/*
 * Test harness that joins a GvG battle room over the reflector socket and writes each server
 * response into the test view. Start runs in order: it fetches GvG info to build the room id,
 * opens the reflector connection and waits for it, opens the socket client and registers socket
 * listeners. When the socket connects, it creates the room, hooks the room's join responses and
 * joins. Buttons then call OnClickEvent, which sends one fixed request for each button name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Net.Http.GvgBattle;
using Alice.Net.Socket.GvgBattle;
using UnityEngine;
using Alice.Net.Socket.GvgBattle.Response;
using Alice.Data.GvgBattle;
using RenvaNix.Core.Extension;

public class TestGvgBattleSocketController : MonoBehaviour
{
	[SerializeField]
    private TestApiMainView mainView;

    private GvgBattleSocketClient socket;
    private GvgBattleReflectorRoom reflectorRoom;
    private string roomId;
    
	public IEnumerator Start() 
	{
		GvgBattleApi.GetInfo(result =>
        {
            // The room id is "alice_gvg" followed by the gvgDataId, so id 12 gives "alice_gvg12";
            // the WaitUntil below holds Start until this callback sets it.
            this.roomId = "alice_gvg" + result.gvgData.gvgDataId;
        });
        yield return new WaitUntil(() => !string.IsNullOrEmpty(this.roomId));

        // The socket takes its connection from the reflector, opened on the GvG line as the battle opens it.
        RenvaNix.Core.Common.SingletonMonoBehaviour<Aries.Reflector.ReflectorConnector>.Instance.Open(AG.Net.NetHelper.Instance.GvgMultiLine);
        // The socket client is created only after the reflector reports open.
        yield return new WaitUntil(() => RenvaNix.Core.Common.SingletonMonoBehaviour<Aries.Reflector.ReflectorConnector>.Instance.IsOpen());
        this.socket = new GvgBattleSocketClient();
        this.socket.Open("/march", ()=>{});
        // Called after the socket exists, since it assigns handlers on this.socket.
        InitEventListener();

        this.socket.Connection.OnConnected += () =>
        {
            // The room is built inside the connected handler, so reflectorRoom stays null until
            // then. Any button in OnClickEvent will throw
            // a NullReferenceException before that.
            this.reflectorRoom = new GvgBattleReflectorRoom("gvg", this.roomId, this.socket.Connection);

            // Assigning with = replaces any earlier handler on the room.
            this.reflectorRoom.OnJoinRoomMe=(GvgBattleJoinRoomMeRes res)=>{
                mainView.SetResultText(res.Dump());
            };
            this.reflectorRoom.OnJoinRoomMember=(GvgBattleJoinRoomMemberRes data)=>{
                mainView.SetResultText(data.Dump());    
            };

            Debug.Log("join room to => " + this.reflectorRoom.RoomId);
            this.reflectorRoom.Join();
        };
        // Start finishes only after HasJoinedRoom reports the join; the null check guards the
        // period before the connected handler runs.
        yield return new WaitUntil(() => this.reflectorRoom != null && this.reflectorRoom.HasJoinedRoom);
	}

    public IEnumerator JoinRoom(Action callback)
    {
        bool isFinished=false;

        yield return new WaitUntil(() => isFinished);
        callback();
    }
       
    private void InitEventListener()
    {
        // Both socket pushes only dump their payload into the view.
        this.socket.OnUserAct =(GvgBattleUserActRes data)=>{
            mainView.SetResultText(data.Dump());
        };

        this.socket.OnSystemScheduleInfo=(GvgBattleSystemScheduleInfoRes data)=>{
            mainView.SetResultText(data.Dump());
        };
    }
   
    /// <summary>
    /// Each case sends one request with fixed arguments; names with no case are only logged.
    /// </summary>
    public void OnClickEvent(string name)
    {
        switch(name)
        {
            case "GetSystemBattle":
                reflectorRoom.GetSystemScheduleInfo();
                break;
            case "AttackPlayer":
                reflectorRoom.AttackPlayer(1,5);
                break;
            case "RecoveryPlayer":
                reflectorRoom.RecoveryPlayer();
                break;
            case "ChangePartySequence":
                reflectorRoom.ChangePartySequence(104);
                break;
            case "SkillExecPlayer":
                reflectorRoom.SkillExecPlayer(144,3,3);
                break;
            case "ArtPreparePlayer":
                reflectorRoom.ArtPreparePlayer(3);
                break;
            case "AttackSiegePlayer":
                reflectorRoom.AttackSiegePlayer();
                break;
            case "RecoverySiegePlayer":
                reflectorRoom.RecoverySiegePlayer();
                break;
            case "SetSharedStorage":
                // Builds a shared-storage payload with enemyTargetMemberRank 10 and userId 0
                // before sending it.
                var element = new GvgBattleSharedFromUserRes();
                element.user=new GvgBattleSharedFromUserRecord();
                element.user.enemyTargetMemberRank=10;
                element.user.userId=0;
                reflectorRoom.SetSharedFromUser(element);
                break;
            case "GetSharedStorage":
                reflectorRoom.GetSharedFromUser(0);
                break;
            default:
                Debug.Log("no support button "+name);
                break;
        }        
    }
}
