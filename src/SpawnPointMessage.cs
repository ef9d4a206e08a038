/*
 * Packs two ints, msg_id then spawn, into an 8-byte little-endian array and reads them back in the
 * same order.
 */
using System.IO;

public class SpawnPointMessage
{
	public int msg_id {get;set;}
	public int spawn {get;set;}

	public byte[] Serialize()
	{
		byte[] result;
		using (MemoryStream m = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(m))
			{
				writer.Write(msg_id);
				writer.Write(spawn);
			}
			result = m.ToArray();
		}
		return result;
	}

	public static SpawnPointMessage Deserialize(byte[] data)
	{
		SpawnPointMessage result = new SpawnPointMessage();
		using (MemoryStream m = new MemoryStream(data))
		{
			using (BinaryReader reader = new BinaryReader(m))
			{
				// ReadInt32 throws EndOfStreamException when data holds fewer than 8 bytes; any
				// extra bytes are ignored.
				result.msg_id = reader.ReadInt32();
				result.spawn = reader.ReadInt32();
			}
		}
		return result;
	}
}
