/*
 * Protobuf contract for a targeting shape. It holds a shape type, range and size values, and a
 * list of custom locations. The ShowPropertyBool tags show range for every shape except
 * CUSTOM_POSITIONS. Size is hidden for CIRCLE and CUSTOM_POSITIONS, and the location list is shown
 * only for CUSTOM_POSITIONS.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace TorlaNex.RocketBoy.Contracts.AbilitySystem
{
	[ProtoContract]
	public class DataDrivenAbilityTargeterShape
	{
		[ProtoMember(1)]
		public DataDrivenAbilityTargeterShapeType shape { get; set; }
		
		[ProtoMember(2), ShowPropertyBool("shape", ShowPropertyOp.NotEqual, "CUSTOM_POSITIONS")]
		public DataDrivenAbilityTargeterFloatValue range { get; set; }
		
		[ProtoMember(3), ShowPropertyBool("shape", ShowPropertyOp.NotEqual, "CIRCLE", "CUSTOM_POSITIONS")]
		public DataDrivenAbilityTargeterFloatValue size { get; set; }
		
		[ProtoMember(4), ShowPropertyBool("shape", ShowPropertyOp.Equals, "CUSTOM_POSITIONS")]
		public List<DataDrivenAbilityTargeterCustomLocation> customTargetLocations { get; set; }

		public DataDrivenAbilityTargeterShape() : base()
		{
			// Only the list is created here; range and size start as null.
			customTargetLocations = new List<DataDrivenAbilityTargeterCustomLocation>();
		}
	}
}
