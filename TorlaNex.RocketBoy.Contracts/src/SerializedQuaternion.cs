/*
 * Extends SerializedVector3 with a w component, carried as protobuf field 1 of the subtype. The
 * base's ProtoInclude tag 100 reaches it.
 */
using System;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[System.Serializable]
	[ProtoContract]
	public class SerializedQuaternion : SerializedVector3
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public float w { get; set; }
		public SerializedQuaternion():base()
		{
		}

		public SerializedQuaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public override bool Equals(object obj)
		{
			if (obj is SerializedQuaternion)
			{
				// w is compared first, and x, y and z are then compared by the base.
				if((obj as SerializedQuaternion).w != w)
				{
					return false;
				}
			}
			return base.Equals(obj);
		}
		public override int GetHashCode ()
		{
			// Adds the four bytes of w's bit pattern to the vector hash, using a pooled 4-byte
			// buffer that is returned afterwards.
			int hashcode = base.GetHashCode();
			byte[] bytes = AllocatedArray<byte>.Get(4);
			GetBytes(w, ref bytes);
			for(int i = 0; i < bytes.Length;i++)
			{
				hashcode += bytes[i];
			}

			AllocatedArray<byte>.Return(bytes);
			return hashcode;
		}
	}
}
