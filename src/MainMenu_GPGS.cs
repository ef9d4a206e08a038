/*
 * Runs the multiplayer lobby on top of Google Play Games real-time rooms. It listens for room and
 * peer events, keeps a list of UI_MenuPlayer rows, and exchanges two kinds of messages. Each
 * player calls IAmReady to broadcast its vehicle and plate, plus the map if it is the host;
 * receivers mark the sender ready, and the host answers each sender with a spawn position.
 * LateUpdate polls the rows, and once all are ready it builds a persistent MP_Players object and
 * starts the game, at once on the host and after the spawn position arrives on clients.
 * Level.host, set by the menu buttons, selects host or client behaviour throughout.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;
using Prime31;


public class MainMenu_GPGS : MonoBehaviour 
{
	/// <summary>
	/// Message ids. onRealTimeMessageReceivedEvent tells message kinds apart by bytes[0] alone, so
	/// each serialized message must begin with its id.
	/// </summary>
	private const int msg_init = 50;
	private const int msg_spawnpoint = 51;
	
	public MainMenu mainMenu;

	/// <summary>
	/// i_am_ready gates the readiness poll. everyone_ready and spawnpos_received must both be true
	/// before a client starts the game.
	/// </summary>
	private bool
	send_to_all_init_msg,load_gameplay, invited_players, i_am_ready, spawnpos_received, everyone_ready;
	private int day_night, weather;

	public Color selected_color;

	public UIButton weather_day, weather_night, weather_clear, weather_rain, weather_snow, weather_fog;
	
	public UIGrid players_grid_parent;

	public GameObject waiting_for_players;

	private Texture2D my_profile_pic;
	private byte[] my_profile_pic_encoded;

	private List<UI_MenuPlayer> ui_players;
	
	/// <summary>
	/// Next spawn slot the host hands out. It starts at 1 and grows with each init message handled,
	/// so the first two senders get slots 1 and 2.
	/// </summary>
	private int players_spawn_count = 1;
	
	/// <summary>
	/// Time of the last readiness poll, so LateUpdate checks at most once every 2 seconds.
	/// </summary>
	private float last_update_ready;

	#region Events subscribe
	void Start()
	{
		ui_players = new List<UI_MenuPlayer>();
	}
	/// <summary>
	/// Handlers are attached here and the same set is detached in OnDisable, so a disabled or
	/// destroyed lobby stops reacting to room events.
	/// </summary>
	void OnEnable()
	{
		GPGMultiplayerManager.onRoomCreatedEvent += onRoomCreatedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
		GPGMultiplayerManager.onWaitingRoomCompletedEvent += onWaitingRoomCompletedEvent;
		GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
		GPGMultiplayerManager.onInvitePlayersCompletedEvent += onInvitePlayersCompletedEvent;
		GPGMultiplayerManager.onConnectedToRoomEvent += onConnectedToRoomEvent;
		GPGMultiplayerManager.onP2PConnectedEvent += onP2PConnectedEvent;
		GPGMultiplayerManager.onPeerJoinedEvent += onPeerJoinedEvent;
		GPGMultiplayerManager.onPeerConnectedEvent += onPeerConnectedEvent;
		GPGMultiplayerManager.onPeerDisconnectedEvent += onPeerDisconnectedEvent;
	}
	
	
	void OnDisable()
	{
		GPGMultiplayerManager.onRoomCreatedEvent -= onRoomCreatedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;
		GPGMultiplayerManager.onWaitingRoomCompletedEvent -= onWaitingRoomCompletedEvent;
		GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
		GPGMultiplayerManager.onInvitePlayersCompletedEvent -= onInvitePlayersCompletedEvent;
		GPGMultiplayerManager.onConnectedToRoomEvent -= onConnectedToRoomEvent;
		GPGMultiplayerManager.onP2PConnectedEvent -= onP2PConnectedEvent;
		GPGMultiplayerManager.onPeerJoinedEvent -= onPeerJoinedEvent;
		GPGMultiplayerManager.onPeerConnectedEvent -= onPeerConnectedEvent;
		GPGMultiplayerManager.onPeerDisconnectedEvent -= onPeerDisconnectedEvent;
	}
	#endregion
	
	/// <summary>
	/// Broadcasts this player's choices reliably to the room. Clients send map -1, and only a
	/// message with from_host 1 overwrites Level.map on receivers. The local row is then marked
	/// ready directly.
	/// </summary>
	public void IAmReady()
	{
		InitMessage init_msg = new InitMessage();
		init_msg.msg_id = MainMenu_GPGS.msg_init;
		init_msg.from_host = Level.host;
		if (Level.host == 1)
		{
			init_msg.map_id = Level.map;
		}
		else
			init_msg.map_id = -1;
		init_msg.veh_cat = Level.GetCategory();
		init_msg.veh_id = Level.GetVehicle();
		init_msg.plate_text = Level.GetLicensePlateText();
		GPGMultiplayer.sendReliableRealtimeMessageToAll(init_msg.Serialize());
		i_am_ready = true;
		
		for (int i = 0; i < ui_players.Count; i++)
		{
			if (ui_players[i].p_id == GPGMultiplayer.getCurrentPlayerParticipantId())
			{
				ui_players[i].Ready();
			}
		}

	}
	/// <summary>
	/// Destroys each row's GameObject before emptying the list, so no rows remain in the grid
	/// without a list entry.
	/// </summary>
	public void ClearPlayersList() 
	{
		for (int i = 0; i < ui_players.Count; i++)
		{
			Destroy(ui_players[i].gameObject);		
		}
		ui_players.Clear ();
	}
	
	/// <summary>
	/// While i_am_ready is set, this counts ready rows every 2 seconds. When the count equals the
	/// row total, it builds MP_Players and stops polling. An empty list also matches, with 0 of 0
	/// ready.
	/// </summary>
	void LateUpdate () 
	{
		if (i_am_ready && (Time.time - last_update_ready) > 2f)
		{
			int rdy = 0;
			for (int i = 0; i < ui_players.Count; i++)
			{
				if (ui_players[i].isReady)
				{
					rdy ++;
				}
			}
			if (rdy == ui_players.Count)
			{
				everyone_ready = true;
				// MP_Players holds one UIPlayer per remote participant. DontDestroyOnLoad keeps it
				// across the scene load, carrying names, vehicles and plates forward.
				GameObject _temp = new GameObject("MP_Players");
				
				for (int i = 0; i < ui_players.Count; i++)
				{
					if (ui_players[i].p_id != GPGMultiplayer.getCurrentPlayerParticipantId())
					{
						_temp.AddComponent<UIPlayer>().Setup(ui_players[i].p_id, ui_players[i].val_name.text, ui_players[i].veh_cat, ui_players[i].veh_id, ui_players[i].plate_text);
					}
				}
				DontDestroyOnLoad (_temp);
				
				// The host starts at once. A client waits for the block below, which also needs
				// the client's spawn position.
				if (Level.host == 1)
				{
					mainMenu.StartGame();
				}
				
				i_am_ready = false;
			}
			last_update_ready = Time.time;
		}
		if (spawnpos_received && everyone_ready)
		{
			mainMenu.StartGame();
			// Clearing everyone_ready makes this start run only once.
			everyone_ready = false;
		}
	}
	
	#region Events Handlers
	void onRoomCreatedEvent( GPGRoom room, GPGRoomUpdateStatus statusCode )
	{
		Debug.Log("onRoomCreatedEvent. room: " + room + ", statusCode: " + statusCode);
		// Only the host sees the lobby panel and the waiting indicator when the room is created.
		// Clients get panel 12 in onPeerJoinedEvent.
		if (Level.host == 1)
		{
			mainMenu.SetPanel (12);
			waiting_for_players.SetActive(true);
		}

	}
	
	
	/// <summary>
	/// An init message updates the sender's row with its vehicle and plate and marks it ready; if
	/// the sender is the host, Level.map takes its map id. When this device is the host, it also
	/// replies to that sender alone with the next spawn slot. A spawn point message stores the slot
	/// in Level.mp_spawnpos.
	/// </summary>
	void onRealTimeMessageReceivedEvent( string senderParticipantId, byte[] bytes )
	{
		if (bytes[0] == MainMenu_GPGS.msg_init)
		{
			InitMessage i_msg = InitMessage.Deserialize(bytes);
			Debug.Log ("Received message id: " + i_msg.msg_id);
			
			if (i_msg.from_host == 1)
			{
				Level.map = i_msg.map_id;
			}
			
			for (int i = 0; i < ui_players.Count; i++)
			{
				if (ui_players[i].p_id == senderParticipantId)
				{
					if (Level.host == 1)
					{
						ui_players[i].spawn_pos = players_spawn_count ++;
						SpawnPointMessage sp_msg = new SpawnPointMessage();
						
						sp_msg.msg_id = MainMenu_GPGS.msg_spawnpoint;
						sp_msg.spawn = ui_players[i].spawn_pos;
						
						GPGMultiplayer.sendReliableRealtimeMessage(senderParticipantId, sp_msg.Serialize());
					}
					if (i_msg.from_host == 1)
					{
						ui_players[i].Host();
					}
					ui_players[i].veh_cat = i_msg.veh_cat;
					ui_players[i].veh_id = i_msg.veh_id;
					ui_players[i].plate_text = i_msg.plate_text;
					ui_players[i].Ready();
				}			
			}
		}
		else if (bytes[0] == MainMenu_GPGS.msg_spawnpoint)
		{
			SpawnPointMessage sp_msg = SpawnPointMessage.Deserialize(bytes);
			Level.mp_spawnpos = sp_msg.spawn;
			spawnpos_received = true;
		}
	}
	
	
	void onWaitingRoomCompletedEvent( bool didSucceed )
	{
		Debug.Log("onWaitingRoomCompletedEvent. didSucceed: " + didSucceed);
	}
	
	
	void onRoomConnectedEvent( GPGRoom room, GPGRoomUpdateStatus statusCode )
	{
		Debug.Log("onRoomConnectedEvent. room: " + room + ", statusCode: " + statusCode);
	}
	
	
	void onInvitePlayersCompletedEvent( bool didSucceed )
	{
		Debug.Log("onInvitePlayersCompletedEvent. didSucceed: " + didSucceed);
	}
	
	
	void onConnectedToRoomEvent()
	{
		Debug.Log ("onConnectedToRoomEvent");
	}
	
	void onP2PConnectedEvent( string participantId )
	{
		Debug.Log ("onP2PConnectedEvent: " + participantId);
	}
	
	void onPeerJoinedEvent( string participantId )
	{
		Debug.Log ("onPeerJoinedEvent: " + participantId);
		if (Level.host == 0)
		{
			mainMenu.SetPanel (12);
		}
	}
	
	
	/// <summary>
	/// Re-adds the full participant list on each connection. AddUIPlayer skips ids already shown,
	/// so repeated events do not duplicate rows.
	/// </summary>
	void onPeerConnectedEvent( string participantId )
	{
		Debug.Log ("onPeerConnectedEvent: " + participantId);
		waiting_for_players.SetActive(false);
		
		List<GPGMultiplayerParticipant> g = GPGMultiplayer.getParticipants(false);
		for (int i = 0; i < g.Count; i++)
		{
			AddUIPlayer(g[i].participantId, g[i].displayName);
		}
	}
	
	
	void onPeerDisconnectedEvent( string participantId )
	{
		for (int i = 0; i < ui_players.Count; i++)
		{
			if (ui_players[i].p_id == participantId)
			{
				GameObject g = ui_players[i].gameObject;
				ui_players.Remove(ui_players[i]);
				Destroy (g);
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Creates a row from the Resources prefab named player, parents it into the grid and resets
	/// its scale to 1. The local player's row gets the profile picture once Level.profilepic_loaded
	/// is 1, and gets a host mark when this device hosts.
	/// </summary>
	public void AddUIPlayer(string m_id, string m_name)
	{
		if (!AlreadyAdded(m_id))
		{
			GameObject plr = (GameObject)Instantiate((Resources.Load("player")), Vector3.zero, Quaternion.identity);
			players_grid_parent.AddChild(plr.transform, true);
			plr.transform.localScale = new Vector3(1f, 1f, 1f);
			ui_players.Add(plr.GetComponent<UI_MenuPlayer>());
			ui_players[ui_players.Count - 1].Setup(m_id, m_name);
			
			if (ui_players[ui_players.Count - 1].p_id == GPGMultiplayer.getCurrentPlayerParticipantId())
			{
				if (Level.profilepic_loaded == 1)
				{
					ui_players[ui_players.Count - 1].pic.mainTexture = my_profile_pic;
				}
				if (Level.host == 1)
				{
					ui_players[ui_players.Count - 1].Host();
				}
			}
		}
	}
	
	/// <summary>
	/// Linear scan by participant id; it returns false on an empty list.
	/// </summary>
	bool AlreadyAdded(string id)
	{
		bool found = false;
		
		for (int i = 0; i < ui_players.Count; i++)
		{
			if (ui_players[i].p_id == id)
			{
				found = true;
			}
		}
		
		return found;
	}
	
	/// <summary>
	/// Loads an image from a local path and resizes the texture to 50 by 50. It keeps the texture
	/// and its PNG bytes, then sets Level.profilepic_loaded so AddUIPlayer can use the picture.
	/// </summary>
	IEnumerator GetImage(string path)
	{
		WWW myW = new WWW("file://" + path);
		yield return myW;
		myW.texture.Resize(50, 50);
		my_profile_pic =  myW.texture;
		my_profile_pic_encoded = my_profile_pic.EncodeToPNG();
		myW.Dispose();
		Level.profilepic_loaded = 1;
	}
	
	/// <summary>
	/// Highlights the chosen button with selected_color and sets the other to white. 0 means day,
	/// with Level.multiplayer_day_night_time 12; any other value means night, with 1.
	/// </summary>
	public void DayNight(int x)
	{
		if (x == 0)
		{
			weather_day.defaultColor = selected_color;
			weather_night.defaultColor = Color.white;
			
			day_night = 0;
			Level.multiplayer_day_night_time = 12;
		}
		else
		{
			weather_day.defaultColor = Color.white;
			weather_night.defaultColor = selected_color;
			
			day_night = 1;
			Level.multiplayer_day_night_time = 1;
		}
	}
	/// <summary>
	/// Uses the same highlighting for four buttons. 0 to 3 map to Sunny, Rainy, Snowy and Foggy,
	/// and any other value changes nothing.
	/// </summary>
	public void WeatherChange(int x)
	{
		if (x == 0)
		{
			weather_clear.defaultColor = selected_color;
			weather_rain.defaultColor = Color.white;
			weather_snow.defaultColor = Color.white;
			weather_fog.defaultColor = Color.white;
			
			weather = 0;
			Level.multiplayer_weather = MapLevel.WeatherType.Sunny;
		}
		else if (x == 1)
		{
			weather_clear.defaultColor = Color.white;
			weather_rain.defaultColor = selected_color;
			weather_snow.defaultColor = Color.white;
			weather_fog.defaultColor = Color.white;
			
			weather = 1;
			Level.multiplayer_weather = MapLevel.WeatherType.Rainy;
		}
		else if (x == 2)
		{
			weather_clear.defaultColor = Color.white;
			weather_rain.defaultColor = Color.white;
			weather_snow.defaultColor = selected_color;
			weather_fog.defaultColor = Color.white;
			
			weather = 2;
			Level.multiplayer_weather = MapLevel.WeatherType.Snowy;
		}
		else if (x == 3)
		{
			weather_clear.defaultColor = Color.white;
			weather_rain.defaultColor = Color.white;
			weather_snow.defaultColor = Color.white;
			weather_fog.defaultColor = selected_color;
			
			weather = 3;
			Level.multiplayer_weather = MapLevel.WeatherType.Foggy;
		}
	}
}
