// Stand-in for Prime31 Play Games real-time multiplayer: one room, opened by the game, with the local player ("local", "Player"); the host plays the other participants, who join only an open room (HostJoin/HostSend/HostLeave); what the game sends is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GPGMultiplayer
	{
		static GPGRoom room;
		static readonly List<GPGMultiplayerParticipant> participants = new List<GPGMultiplayerParticipant>();

		static void Open()
		{
			room = new GPGRoom();
			participants.Clear();
			participants.Add(new GPGMultiplayerParticipant { participantId = "local", displayName = "Player" });
			GPGMultiplayerManager.RoomCreated(room);
		}
		public static void startQuickMatch(int minAutoMatchPlayers, int maxAutoMatchPlayers, long exclusiveBitmask, int variant) { Open(); }
		/// <summary>
		/// No selector appears: the invite is reported as done and a room opens at once, where the
		/// plugin lets the player pick or cancel.
		/// </summary>
		public static void showPlayerSelector(int minPlayersToPick, int maxPlayersToPick, int variant)
		{
			GPGMultiplayerManager.InviteCompleted();
			Open();
		}
		public static void showInvitationInbox() { Open(); }
		public static void leaveRoom() { room = null; participants.Clear(); }

		public static string getCurrentPlayerParticipantId() { return "local"; }
		/// <summary>
		/// includeSelf is ignored, so the local player is always listed, unlike the plugin, which
		/// leaves it out when false.
		/// </summary>
		public static List<GPGMultiplayerParticipant> getParticipants(bool includeSelf) { return new List<GPGMultiplayerParticipant>(participants); }

		public static void sendReliableRealtimeMessageToAll(byte[] message) { Send("all", message); }
		/// <summary>
		/// Sent like a reliable message: nothing is dropped or reordered, as a real unreliable send
		/// may be.
		/// </summary>
		public static void sendUnreliableRealtimeMessageToAll(byte[] message) { Send("all", message); }
		public static void sendReliableRealtimeMessage(string participantId, byte[] message) { Send(participantId, message); }
		static void Send(string to, byte[] message) { Engine.Print("send to " + to + ": " + string.Join(" ", message)); }

		// Host side: another participant joins the room the game opened, sends a message or leaves.
		public static void HostJoin(string participantId, string displayName)
		{
			if (room == null) { Engine.Print("no room is open"); return; }
			participants.Add(new GPGMultiplayerParticipant { participantId = participantId, displayName = displayName });
			GPGMultiplayerManager.PeerJoined(participantId);
		}
		public static void HostSend(string participantId, byte[] data) { GPGMultiplayerManager.MessageReceived(participantId, data); }
		public static void HostLeave(string participantId)
		{
			if (participants.RemoveAll(p => p.participantId == participantId) > 0) GPGMultiplayerManager.PeerLeft(participantId);
		}
	}

	public static class GPGMultiplayerManager
	{
		public static event Action<GPGRoom, GPGRoomUpdateStatus> onRoomCreatedEvent, onRoomConnectedEvent;
		public static event Action<string, byte[]> onRealTimeMessageReceivedEvent;
		public static event Action<bool> onWaitingRoomCompletedEvent, onInvitePlayersCompletedEvent;
		public static event Action onConnectedToRoomEvent;
		public static event Action<string> onP2PConnectedEvent, onP2PDisconnectedEvent, onPeerJoinedEvent, onPeerConnectedEvent, onPeerDisconnectedEvent;

		internal static void RoomCreated(GPGRoom r)
		{
			if (onRoomCreatedEvent != null) onRoomCreatedEvent(r, GPGRoomUpdateStatus.STATUS_OK);
			if (onConnectedToRoomEvent != null) onConnectedToRoomEvent();
		}
		internal static void InviteCompleted() { if (onInvitePlayersCompletedEvent != null) onInvitePlayersCompletedEvent(true); }
		internal static void PeerJoined(string id)
		{
			if (onPeerJoinedEvent != null) onPeerJoinedEvent(id);
			if (onPeerConnectedEvent != null) onPeerConnectedEvent(id);
			if (onP2PConnectedEvent != null) onP2PConnectedEvent(id);
		}
		internal static void PeerLeft(string id)
		{
			if (onPeerDisconnectedEvent != null) onPeerDisconnectedEvent(id);
			if (onP2PDisconnectedEvent != null) onP2PDisconnectedEvent(id);
		}
		internal static void MessageReceived(string id, byte[] data) { if (onRealTimeMessageReceivedEvent != null) onRealTimeMessageReceivedEvent(id, data); }
	}

	public class GPGMultiplayerParticipant
	{
		public string participantId, displayName;
	}

	public class GPGRoom {}
}
