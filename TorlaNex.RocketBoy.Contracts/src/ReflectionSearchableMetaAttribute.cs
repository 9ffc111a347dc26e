using System;
namespace TorlaNex.RocketBoy.Contracts
{

	/// <summary>
	/// Attribute to mark a property so Reflection can search it later
	/// </summary>
	public class ReflectionSearchableMetaAttribute : Attribute
	{
		/// <summary>
		/// Name under which the marked property is looked up.
		/// </summary>
		public string propertyName { get; set; }
		
		public ReflectionSearchableMetaAttribute(string propertyName)
		{
			this.propertyName = propertyName;
		}
	}
}
