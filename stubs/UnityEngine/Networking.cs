// Stand-in for Unity's UNet (UnityEngine.Networking), as far as the game uses it: a writer and a
// reader of vectors and quaternions (little-endian floats) and the synced struct list's hooks.
using System.IO;

namespace UnityEngine.Networking
{
    /// <summary>
    /// These are plain behaviours here with no network identity, sync or messages, which UNet gives
    /// them.
    /// </summary>
    public class NetworkBehaviour : MonoBehaviour { }

    public class NetworkIdentity : MonoBehaviour { }

    public abstract class SyncListStruct<T> where T : struct
    {
        public abstract void SerializeItem(NetworkWriter writer, T item);

        public abstract T DeserializeItem(NetworkReader reader);
    }

    public class NetworkWriter
    {
        readonly MemoryStream stream = new MemoryStream();
        readonly BinaryWriter writer;

        public NetworkWriter() { writer = new BinaryWriter(stream); }

        public void Write(Vector3 value)
        {
            writer.Write(value.x);
            writer.Write(value.y);
            writer.Write(value.z);
        }

        public void Write(Quaternion value)
        {
            writer.Write(value.x);
            writer.Write(value.y);
            writer.Write(value.z);
            writer.Write(value.w);
        }

        public byte[] ToArray() => stream.ToArray();
    }

    public class NetworkReader
    {
        readonly BinaryReader reader;

        public NetworkReader(byte[] buffer) { reader = new BinaryReader(new MemoryStream(buffer)); }

        public Vector3 ReadVector3() => new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());

        public Quaternion ReadQuaternion() => new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
    }
}
