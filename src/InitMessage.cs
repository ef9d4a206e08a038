/*
 * Packs a game setup message into bytes and back with BinaryWriter and BinaryReader: five 32-bit
 * integers in a fixed order, then the plate text as a length-prefixed string.
 */
using System.IO;

public class InitMessage
{
	public int msg_id {get;set;}
	public int from_host {get;set;}
	public int map_id {get;set;}
	public int veh_cat {get;set;}
	public int veh_id {get;set;}
	public string plate_text {get;set;}

    /// <summary>
    /// Deserialize reads the fields in this same order, so adding or reordering a field here needs
    /// the same change there.
    /// </summary>
    public byte[] Serialize()
    {
        byte[] result;
        using (MemoryStream m = new MemoryStream())
        {
            using (BinaryWriter writer = new BinaryWriter(m))
            {
                writer.Write(msg_id);
                writer.Write(from_host);
				writer.Write(map_id);
				writer.Write(veh_cat);
				writer.Write(veh_id);
				// BinaryWriter.Write throws on a null string, so plate_text must be set before
				// serializing.
				writer.Write(plate_text);
            }
            result = m.ToArray();
        }
        return result;
    }

    /// <summary>
    /// A buffer shorter than the fields makes the reader throw EndOfStreamException; extra trailing
    /// bytes are ignored.
    /// </summary>
    public static InitMessage Deserialize(byte[] data)
    {
        InitMessage result = new InitMessage();
        using (MemoryStream m = new MemoryStream(data))
        {
            using (BinaryReader reader = new BinaryReader(m))
            {
                result.msg_id = reader.ReadInt32();
                result.from_host = reader.ReadInt32();
				result.map_id = reader.ReadInt32();
				result.veh_cat = reader.ReadInt32();
				result.veh_id = reader.ReadInt32();
				result.plate_text = reader.ReadString();
            }
        }
        return result;
    }
}
