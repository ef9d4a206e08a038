// Job 32: the message formats round-trip byte for byte, receivers read the kind from bytes[0], truncated input throws; ControllerPacket.Copy is independent of its source.
using System;
using Xunit;

public class Job32_Messages
{
	static void RoundTrip(byte[] bytes, Func<byte[], byte[]> back, int first, int length)
	{
		Assert.Equal(new[] { first, length }, new[] { (int)bytes[0], bytes.Length });
		Assert.Equal(bytes, back(bytes));
		Assert.ThrowsAny<Exception>(() => back(bytes[..^1]));
	}

	[Fact]
	public void FormatsRoundTripByteForByte()
	{
		RoundTrip(new InitMessage { msg_id = 50, from_host = 1, map_id = 2, veh_cat = 3, veh_id = 4, plate_text = "AB 12" }.Serialize(), b => InitMessage.Deserialize(b).Serialize(), 50, 26);
		RoundTrip(new SpawnPointMessage { msg_id = 51, spawn = 3 }.Serialize(), b => SpawnPointMessage.Deserialize(b).Serialize(), 51, 8);
		RoundTrip(new VehicleHandlerGPGS { msg_id = 52, positionX = 1.5, positionY = -2, positionZ = 3e5, rotationX = 4, rotationY = 359.9, rotationZ = 6, speed = 57 }.Serialize(), b => VehicleHandlerGPGS.Deserialize(b).Serialize(), 52, 56);
		RoundTrip(new VehicleStatsGPGS { msg_id = 53, horn = 1, blinkers = 20, headlights = 2, stoplights = -50, rearlights = 0, money = 1500 }.Serialize(), b => VehicleStatsGPGS.Deserialize(b).Serialize(), 53, 28);
		RoundTrip(new GPGMessage { msg_id = 52 }.Serialize(), b => new GPGMessage { msg_id = GPGMessage.Deserialize(b).msg_id }.Serialize(), 52, 4);
		RoundTrip(new CloudSaveMessage { Experience = 4500, coins = 7, level = 2, owned_cars = "1,0,1" }.Serialize(), b => CloudSaveMessage.Deserialize(b).Serialize(), 4500 & 255, 18);
	}

	[Fact]
	public void ControllerPacketCopyIsIndependent()
	{
		ControllerPacket p = new ControllerPacket { leftStickX = 0.5f, butA = true };
		ControllerPacket c = p.Copy();
		p.leftStickX = -1;
		p.butA = false;
		Assert.Equal((0.5f, true), (c.leftStickX, c.butA));
	}
}
