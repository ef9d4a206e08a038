/*
 * Keeps vehicles in step between players of a real-time match through the Prime31 Google Play
 * Games plugin. SetupPlayers spawns one vehicle per UIPlayer and links the stats rows. LateUpdate
 * sends the local pose and speed unreliably every 0.1 s, and SendVehicleStats sends horn, light
 * and money state reliably. Incoming messages are routed by their first byte to pose or stats
 * handling. SetupPlayers must run first, because both handlers loop over players.
 */
using UnityEngine;
using System.Collections.Generic;


public class Gameplay_GPGS : MonoBehaviour {

	/// <summary>
	/// These ids are compared with a single byte, so they must stay below 256 and differ from each
	/// other.
	/// </summary>
	const int msg_vehicle = 52;
    const int msg_stats = 53;

	public MainGameplay main_gameplay;
    public GameObject hud_parent;

    public GameObject hud_prefab;

	/// <summary>
	/// Time of the last pose send. With the 0.1f check in LateUpdate, this allows about ten sends
	/// per second at most.
	/// </summary>
	float last_time_sent = 0f;

    public List<VehicleMultiplayer> players;
    private List<UIPlayer> uiplayers;

    bool i_am_ready_sent = false;

    public Popup popup;

    /// <summary>
    /// SetupPlayers indexes this array with the same i it uses for uiplayers, so it needs at least
    /// as many entries as there are UIPlayer components.
    /// </summary>
    public MpPlayerStats[] players_stats;

    public void SetupPlayers(GameObject g)
    {
        players = new List<VehicleMultiplayer>();

        uiplayers = new List<UIPlayer>();

        // All UIPlayer components sit on the one GameObject g, and their order decides which stats
        // row each player gets.
        foreach (UIPlayer u in g.GetComponents<UIPlayer>())
        {
            uiplayers.Add(u);
            Debug.Log("Added to uiplayers ");
        }

        List<Prime31.GPGMultiplayerParticipant> plys = Prime31.GPGMultiplayer.getParticipants(false);
        
        Debug.Log("UIPLAYERS " + uiplayers);

        for (int i = 0; i < uiplayers.Count; i++)
        {
            // The prefab path ends in veh_id, so veh_id 3 loads VehiclesMultiplayer/car3. Every
            // vehicle spawns at the same spawnPos.
            VehicleMultiplayer truck = ((GameObject)Instantiate(Resources.Load("VehiclesMultiplayer/car" + uiplayers[i].veh_id), main_gameplay.spawnPos.position, main_gameplay.spawnPos.rotation)).GetComponent<VehicleMultiplayer>();
            truck.participant_id = uiplayers[i].p_id;
            truck.username = uiplayers[i].val_name;
            truck.nameplate_text.text = uiplayers[i].plate_text;
            players.Add(truck);
            players_stats[i].id = uiplayers[i].p_id;
            players_stats[i].username.text = uiplayers[i].val_name;
        }

        // All UIPlayer components share one GameObject, so this single Destroy removes them all
        // once their data has been copied.
        Destroy(uiplayers[0].gameObject);
    }


    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable stops the static plugin events from calling
    /// this component while it is disabled.
    /// </summary>
    void OnEnable()
	{
		Prime31.GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
		Prime31.GPGMultiplayerManager.onP2PConnectedEvent += onP2PConnectedEvent;
		Prime31.GPGMultiplayerManager.onP2PDisconnectedEvent += onP2PDisconnectedEvent;
	}
	
	
	void OnDisable()
	{
		Prime31.GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;
		Prime31.GPGMultiplayerManager.onP2PConnectedEvent -= onP2PConnectedEvent;
		Prime31.GPGMultiplayerManager.onP2PDisconnectedEvent -= onP2PDisconnectedEvent;
	}
	
	void onRealTimeMessageReceivedEvent( string senderParticipantId, byte[] bytes )
	{	

        // The message type comes from the first byte, which must match the id the sender placed
        // there.
        if (bytes[0] == msg_vehicle)
        {
            VehicleHandlerGPGS dat = VehicleHandlerGPGS.Deserialize(bytes);

            for (int i = 0; i<players.Count; i++)
            {
                // Every player with the sender's id gets the values. This method only stores them
                // in the sync fields and does not move the transform.
                if (players[i].participant_id == senderParticipantId)
                {
                    players[i].syncPosition = new Vector3((float)(dat.positionX), (float)(dat.positionY), (float)(dat.positionZ));
                    // Rotation arrives as Euler angles, the same form LateUpdate sends.
                    players[i].syncRotation = Quaternion.Euler(new Vector3((float)(dat.rotationX), (float)(dat.rotationY), (float)(dat.rotationZ)));
                    players[i].syncSpeed = dat.speed;
                }
            }
        }
        else if (bytes[0] == msg_stats)
        {
            VehicleStatsGPGS dat = VehicleStatsGPGS.Deserialize(bytes);

            onVehStatsReceived(dat, senderParticipantId);
        }
    }
    void onP2PConnectedEvent( string participantId )
	{
		Debug.Log( "onP2PConnectedEvent: " + participantId );
	}
	
	
	void onP2PDisconnectedEvent( string participantId )
	{
		Debug.Log( "onP2PDisconnectedEvent: " + participantId );
	}

    void onVehStatsReceived(VehicleStatsGPGS vehstats_msg, string sender_pID)
    {
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].participant_id == sender_pID)
            {
                
                // A horn value of 1 means on; any other value turns the horn off.
                bool horn_status = false;
             
                if (vehstats_msg.horn == 1)
                {
                    horn_status = true;
                }

                players[i].Horn(horn_status);

                // -50 means unchanged. Values below 10 go to TurnSignals, 10 turns hazards off, 20
                // turns them on, and other values are ignored. For example, 5 calls
                // TurnSignals(5), while 15 does nothing.
                if (vehstats_msg.blinkers != -50)
                {
                    if (vehstats_msg.blinkers < 10)
                    {
                        players[i].TurnSignals(vehstats_msg.blinkers);
                    }
                    else if (vehstats_msg.blinkers == 10)
                    {
                        players[i].Hazards(false);
                    }
                    else if(vehstats_msg.blinkers == 20)
                    {
                        players[i].Hazards(true);
                    }
                }

                // Each light field uses the same -50 value to mean no change.
                if (vehstats_msg.headlights != -50)
                {
                    players[i].Headlights(vehstats_msg.headlights);
                }
                if (vehstats_msg.stoplights != -50)
                {
                    players[i].StopLights(vehstats_msg.stoplights);
                }
                if (vehstats_msg.rearlights != -50)
                {
                    players[i].RearLights(vehstats_msg.rearlights);
                }
            }
        }

        // The money is shown on every stats row whose id matches the sender, followed by $, so 250
        // shows as 250$.
        for (int i = 0; i<players_stats.Length; i++)
        {
            if (players_stats[i].id == sender_pID)
            {
                players_stats[i].money.text = vehstats_msg.money.ToString() + "$";
            }
        }
    }

	void LateUpdate () {

        // The timer resets even when there is no local vehicle, so sending starts again in the
        // next 0.1 s window after a vehicle appears.
        if (Level.multiplayer == 1 && Time.time - last_time_sent > 0.1f)
        {
            if (main_gameplay.vehicle != null)
            {
                VehicleHandlerGPGS msg = new VehicleHandlerGPGS();
                msg.msg_id = msg_vehicle; 
                msg.positionX = main_gameplay.vehicle.transform.position.x;
                msg.positionY = main_gameplay.vehicle.transform.position.y;
                msg.positionZ = main_gameplay.vehicle.transform.position.z;
                msg.rotationX = main_gameplay.vehicle.transform.eulerAngles.x;
                msg.rotationY = main_gameplay.vehicle.transform.eulerAngles.y;
                msg.rotationZ = main_gameplay.vehicle.transform.eulerAngles.z;
                // Speed is cut to an int, so 57.9 becomes 57.
                msg.speed = (int) main_gameplay.vController.vehicleSpeed;

                Prime31.GPGMultiplayer.sendUnreliableRealtimeMessageToAll(msg.Serialize());

                for (int i = 0; i < players_stats.Length; i++)
                {
                    // The local player's own row is refreshed from curr_money at the same 0.1 s
                    // rate as the pose sends.
                    if (players_stats[i].id == Prime31.GPGMultiplayer.getCurrentPlayerParticipantId())
                    {
                        players_stats[i].money.text = main_gameplay.curr_money.ToString() + "$";
                    }
                }
            }

            last_time_sent = Time.time;
        }
	}

    /// <summary>
    /// Callers pass -50 for any light field that has not changed, which the receiver skips. The
    /// blinkers value uses the codes that onVehStatsReceived decodes, and the message is sent
    /// reliably to all players.
    /// </summary>
    public void SendVehicleStats(int m_horn, int m_blinkers, int m_headlights, int m_stoplights, int m_rearlights, int m_money)
    {
        
        VehicleStatsGPGS msg = new VehicleStatsGPGS();
        msg.msg_id = msg_stats;
        msg.horn = m_horn;
        msg.blinkers = m_blinkers;
        msg.headlights = m_headlights;
        msg.stoplights = m_stoplights;
        msg.rearlights = m_rearlights;
        msg.money = m_money;

        Prime31.GPGMultiplayer.sendReliableRealtimeMessageToAll(msg.Serialize());
    }

    /// <summary>
    /// Returns whether any spawned vehicle already has participant id s, and checks the whole list
    /// each time.
    /// </summary>
    bool AlreadyAdded(string s)
    {
        bool rez = false;
        for (int i=0; i<players.Count; i++)
        {
            if (players[i].participant_id == s)
            {
                rez = true;
            }
        }
        return rez;
    }
}
