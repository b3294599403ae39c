/*
 * Partial network behaviour that needs a NetworkIdentity; its nested SyncListStruct subclass sends
 * each VehicleTransform as four fields in a fixed order.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

/// <summary>
/// RCC UNet Network.
/// </summary>
[RequireComponent(typeof(NetworkIdentity))]
[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Network/UNet/RCC UNet Network")]
public partial class RCC_UNetNetwork : NetworkBehaviour
{
    public class SyncListVehicleTransform : SyncListStruct<VehicleTransform>
    {
        public override void SerializeItem(NetworkWriter writer , VehicleTransform item)
        {
            // DeserializeItem must read these same four fields in this same order: position,
            // rotation, linear velocity, angular velocity. Changing one method without the other
            // misreads every following value in the stream.
            writer.Write(item.position);
            writer.Write(item.rotation);
            writer.Write(item.rigidLinearVelocity);
            writer.Write(item.rigidAngularVelocity);
        }

        public override VehicleTransform DeserializeItem(NetworkReader reader)
        {
            VehicleTransform item = new VehicleTransform();
            item.position = reader.ReadVector3();
            item.rotation = reader.ReadQuaternion();
            item.rigidLinearVelocity = reader.ReadVector3();
            item.rigidAngularVelocity = reader.ReadVector3();
            return item;
        }
    }
}
