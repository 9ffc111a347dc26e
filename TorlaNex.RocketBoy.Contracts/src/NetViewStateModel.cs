using System;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// State for one view on a networked object; index tells apart several views on the same
	/// objectId.
	/// </summary>
	[ProtoContract]
	public class NetViewStateModel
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
		public Int32 index { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public GenericMessageData state { get; set; }

	}
}
