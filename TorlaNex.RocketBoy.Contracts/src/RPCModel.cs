using System;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Remote call on a networked object; rpc is a byte, so at most 256 call ids per object.
	/// </summary>
	[ProtoContract]
	public class RPCModel
	{
		/// <summary>
		/// fieldid:1
		/// </summary>
		[ProtoMember(1)]
		public Int32 objectId { get; set; }
		/// <summary>
		/// fieldid:2
		/// </summary>
		[ProtoMember(2)]
		public Byte rpc { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public GenericMessageParameters parameters { get; set; }

	}
}
