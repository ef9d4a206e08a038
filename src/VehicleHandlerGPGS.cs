/*
 * Packs a vehicle's network state (message id, position, rotation, speed) into bytes and back with
 * BinaryWriter and BinaryReader. Deserialize must read in exactly the order Serialize writes: one
 * int, six doubles, one int, 56 bytes in little-endian form.
 */
using System.IO;

public class VehicleHandlerGPGS {
    public int msg_id { get; set; }

    public double positionX { get; set; }
    public double positionY { get; set; }
    public double positionZ { get; set; }
    public double rotationX { get; set; }
    public double rotationY { get; set; }
    public double rotationZ { get; set; }

    public int speed { get; set; }

    // 序列化
    public byte[] Serialize () {
        byte[] result;
        using (MemoryStream m = new MemoryStream()) {
            using (BinaryWriter writer = new BinaryWriter(m)) {
                writer.Write(msg_id);
              
                writer.Write(positionX);
                writer.Write(positionY);
                writer.Write(positionZ);
                writer.Write(rotationX);
                writer.Write(rotationY);
                writer.Write(rotationZ);

                writer.Write(speed);
            }
          
            // ToArray still works after the writer has closed the stream, and closing first
            // flushes all 56 bytes.
            result = m.ToArray ();
        }
        return result;
    }

    // 反序列化
    public static VehicleHandlerGPGS Deserialize (byte[] data) {
        VehicleHandlerGPGS result = new VehicleHandlerGPGS ();

        using (MemoryStream m = new MemoryStream (data)) {
            using (BinaryReader reader = new BinaryReader(m)) {
                // Input shorter than 56 bytes makes a read throw EndOfStreamException; any extra
                // trailing bytes are ignored.
                result.msg_id = reader.ReadInt32 ();
             
                result.positionX = reader.ReadDouble ();
                result.positionY = reader.ReadDouble ();
                result.positionZ = reader.ReadDouble ();
                result.rotationX = reader.ReadDouble ();
                result.rotationY = reader.ReadDouble ();
                result.rotationZ = reader.ReadDouble ();

                result.speed = reader.ReadInt32 ();
            }
        }

        return result;
    }
}
