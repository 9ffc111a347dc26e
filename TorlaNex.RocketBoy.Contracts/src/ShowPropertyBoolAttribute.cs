using System;
namespace TorlaNex.RocketBoy.Contracts
{
	public class ShowPropertyBoolAttribute : Attribute
	{
		public string propertyName { get; set; }
		public string[] compareTo { get; set; }
		public ShowPropertyOp hideOperation { get; set; }
		public ShowPropertyBoolAttribute(string property, ShowPropertyOp op, params string[] compareTo)
		{
			this.propertyName = property;
			this.compareTo = compareTo;
			this.hideOperation = op;
		}
		/// <summary>
		/// NotEqual shows unless the value's text matches any entry; Equals shows on any match.
		/// GreaterThan and LessThan need value to be a boxed float, or the cast throws, and parse
		/// each entry with the current culture.
		/// </summary>
		public bool ShouldDraw(object value)
		{
			switch(hideOperation)
			{
			case ShowPropertyOp.NotEqual:
				{
					bool show = true;
					string valueString = value.ToString();
					for(int i = 0; i < compareTo.Length; i++)
					{
						if(valueString.Equals(compareTo[i]))
						{
							show = false;
						}
					}
					return show;
				}
			case ShowPropertyOp.Equals:
				{
					string valueString = value.ToString();
					for(int i = 0; i < compareTo.Length; i++)
					{
						if(valueString.Equals(compareTo[i]))
						{
							return true;
						}
					}
					return false;
				}
			case ShowPropertyOp.GreaterThan:
				{

					for(int i = 0; i < compareTo.Length; i++)
					{
						float other = float.Parse(compareTo[i]);
						if((float)value > other)
						{
							return true;
						}
					}
					return false;
				}
			case ShowPropertyOp.LessThan:
				{
					
					for(int i = 0; i < compareTo.Length; i++)
					{
						float other = float.Parse(compareTo[i]);
						if((float)value < other)
						{
							return true;
						}
					}
					return false;
				}
			default:
				return false;
			}
		}
	}
}
