/*
 * Packs seven integer fields into a flat byte array and rebuilds an object from such an array.
 * Serialize and Deserialize must use the same field order, because the bytes carry no names or
 * lengths, only seven values in a row.
 */
using System.IO;

public class VehicleStatsGPGS {
    public int msg_id { get; set; }
    public int horn { get; set; }
    public int blinkers { get; set; }
    public int headlights { get; set; }
    public int stoplights { get; set; }
    public int rearlights { get; set; }
    public int money { get; set; }

    public byte[] Serialize() {
        byte[] result;

        using (var memoryStream = new MemoryStream()) {
            using (var writer = new BinaryWriter(memoryStream)) {
                // BinaryWriter writes each int as four little-endian bytes, so the result is
                // always 28 bytes long.
                writer.Write(msg_id);
                writer.Write(horn);
                writer.Write(blinkers);
                writer.Write(headlights);
                writer.Write(stoplights);
                writer.Write(rearlights);
                writer.Write(money);
            }

            result = memoryStream.ToArray();
        }

        return result;
    }

    public static VehicleStatsGPGS Deserialize(byte[] data) {
        VehicleStatsGPGS info = new VehicleStatsGPGS();

        using (var memoryStream = new MemoryStream(data)) {
            using (var reader = new BinaryReader(memoryStream)) {
                // An array shorter than 28 bytes throws EndOfStreamException, and any bytes past
                // 28 are ignored.
                info.msg_id = reader.ReadInt32();
                info.horn = reader.ReadInt32();
                info.blinkers = reader.ReadInt32();
                info.headlights = reader.ReadInt32();
                info.stoplights = reader.ReadInt32();
                info.rearlights = reader.ReadInt32();
                info.money = reader.ReadInt32();
            }
        }

        return info;
    }
}
