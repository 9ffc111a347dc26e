/*
 * Protobuf-serializable three-float vector, with x, y and z as fields 1 to 3 and the
 * SerializedQuaternion subtype under tag 100. Equals compares the components exactly, and
 * GetHashCode sums the bytes of each component's IEEE bit pattern.
 */
using System;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[System.Serializable]
	[ProtoContract]
	[ProtoInclude(100, typeof(SerializedQuaternion))]
	public class SerializedVector3
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public float x { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public float y { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public float z { get; set; }
		public SerializedVector3()
		{
		}

		public SerializedVector3(float x, float y, float z) : this()
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override bool Equals(object obj)
		{
			if (obj is SerializedVector3)
			{
				SerializedVector3 vec2 = obj as SerializedVector3;
				// Exact float comparison: NaN never equals itself, and 0 equals -0.
				if (vec2.x != this.x)
				{
					return false;
				}
				if (vec2.y != this.y)
				{
					return false;
				}
				if (vec2.z != this.z)
				{
					return false;
				}
				return true;
			}
			return base.Equals(obj);
		}
		public override int GetHashCode ()
		{
			// The hash is the sum of all twelve bytes, so it is at most 12 × 255 = 3060. For x = 1
			// (bits 0x3F800000) and y = z = 0, the hash is 0x80 + 0x3F = 191.
			var hashcode = 0;
			byte[] bytes = AllocatedArray<byte>.Get(4);
			GetBytes(x, ref bytes);
			for(int i = 0; i < bytes.Length;i++)
			{
				hashcode += bytes[i];
			}

			GetBytes(y, ref bytes);
			for (int i = 0; i < bytes.Length; i++)
			{
				hashcode += bytes[i];
			}
			
			GetBytes(z, ref bytes);
			for (int i = 0; i < bytes.Length; i++)
			{
				hashcode += bytes[i];
			}
			AllocatedArray<byte>.Return(bytes);
			return hashcode;
		}
		
		/// <summary>
		/// Writes value lowest byte first, whatever the platform's byte order. bytes must hold at
		/// least four elements.
		/// </summary>
		protected void GetBytes (uint value, ref byte[] bytes)
		{
			bytes [0] = (byte)(value & 0x000000FF);
			bytes [1] = (byte)((value & 0x0000FF00) >> 8);
			bytes [2] = (byte)((value & 0x00FF0000) >> 16);
			bytes [3] = (byte)((value & 0xFF000000) >> 24);
		}
		protected unsafe void GetBytes (float value, ref byte[] bytes)
		{
			// Reinterprets the float's bits as a uint with no numeric conversion, so 1.0f becomes
			// 0x3F800000. This needs compiling with unsafe code allowed.
			var v = *((uint*)&value);
			GetBytes(v, ref bytes);
		}
	}
}
