using System;
using ProtoBuf;
namespace TorlaNex.RocketBoy.Contracts
{
	[ProtoContract]
	public class InstantiateModel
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
		public string resourcePath { get; set; }
		/// <summary>
		/// fieldid:3
		/// </summary>
		[ProtoMember(3)]
		public SerializedVector3[] transform { get; set; }
		/// <summary>
		/// fieldid:4
		/// </summary>
		[ProtoMember(4)]
		public GenericMessageParameters data { get; set; }
		/// <summary>
		/// fieldid:5
		/// </summary>
		[ProtoMember(5)]
		public bool recyclable { get; set; }
	
		/// <summary>
		/// Starts as an empty array so readers never see null when no transform was sent.
		/// </summary>
		public InstantiateModel()
		{
			this.transform = new SerializedVector3[ 0];
		}
	}
}
