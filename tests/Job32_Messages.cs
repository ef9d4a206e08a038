// Job 32: the message formats round-trip byte for byte; receivers read the kind from bytes[0].
using System;
using Xunit;

public class Job32_Messages
{
	[Fact]
	public void SpawnPointMessageRoundTrips()
	{
		byte[] bytes = new SpawnPointMessage { msg_id = 51, spawn = 3 }.Serialize();
		Assert.Equal(51, bytes[0]);
		SpawnPointMessage back = SpawnPointMessage.Deserialize(bytes);
		Assert.Equal(3, back.spawn);
		Assert.Equal(bytes, back.Serialize());
	}
}
