using System;

namespace TorlaNex.RocketBoy.Utilities
{
	/// <summary>
	/// Every value of the enum T, read once.
	/// </summary>
	public static class EnumData<T> where T : struct, Enum
	{
		public static readonly T[] values = (T[])Enum.GetValues(typeof(T));
	}
}
