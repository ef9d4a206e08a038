/*
 * Packs a player's experience, coins, level and owned-cars string into a byte array and rebuilds
 * an object from such bytes. Deserialize reads the fields in the same order and types that
 * Serialize writes them, so both methods must change together.
 */
using UnityEngine;
using System.IO;

public class CloudSaveMessage
{
    public CloudSaveMessage()
    {
    }

    public int Experience { get; set; }
    public int coins { get; set; }
    public int level { get; set; }
    public string owned_cars { get; set; }

    public byte[] Serialize()
    {
        byte[] data;
        using (var stream = new MemoryStream())
        using (var writer = new BinaryWriter(stream))
        {
            writer.Write(this.Experience);
            writer.Write(this.coins);
            writer.Write(this.level);
            // BinaryWriter puts a length prefix before the string's bytes, which ReadString relies
            // on; owned_cars must be non-null, as Write(string) throws on null.
            writer.Write(this.owned_cars);
            data = stream.ToArray();
        }
        return data;
    }

    public static CloudSaveMessage Deserialize(byte[] data)
    {
        CloudSaveMessage cloudSaveMessage = new CloudSaveMessage();
        using (var stream = new MemoryStream(data))
        using (var reader = new BinaryReader(stream))
        {
            cloudSaveMessage.Experience = reader.ReadInt32();
            cloudSaveMessage.coins = reader.ReadInt32();
            cloudSaveMessage.level = reader.ReadInt32();
            cloudSaveMessage.owned_cars = reader.ReadString();
        }
        return cloudSaveMessage;
    }
}
