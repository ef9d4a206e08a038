/*
 * Serialize writes msg_id as a four-byte little-endian int through BinaryWriter. Deserialize reads
 * that int back from the start of data into a new InitMessage.
 */
using UnityEngine;
using System.IO;

public class GPGMessage 
{
	public int msg_id;

    public byte[] Serialize()
    {
        byte[] dat;
        using (var stream = new MemoryStream())
        {
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(msg_id);
            }
            dat = stream.ToArray();
        }
        return dat;
    }
    public static InitMessage Deserialize(byte[] data)
    {
        InitMessage m = new InitMessage();
        using (var stream = new MemoryStream(data))
        {
            using (var reader = new BinaryReader(stream))
            {
                m.msg_id = reader.ReadInt32();
            }
        }
        return m;
    }
}
