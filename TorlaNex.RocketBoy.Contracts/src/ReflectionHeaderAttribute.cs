using System;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Attribute to mark a property so Reflection can search it later
	/// </summary>
	public class ReflectionHeaderAttribute : Attribute
	{
		/// <summary>
		/// Header text stored for the marked property.
		/// </summary>
		public string header { get; set; }
		
		public ReflectionHeaderAttribute(string header)
		{
			this.header = header;
		}
	}

}
