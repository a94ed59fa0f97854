/*
 * Lookups of a function's name, description, prototype and example by name. Each method always
 * returns null, whatever the name.
 */
namespace JalreRex.Commons.Services.Expressions
{
	public class FunctionResourcesHelper
	{
		public string Name { get; set; }

		public string GetName(string name)
		{
			
			return null;
		}

		public string GetDescription(string name)
		{
			
			return null;
		}

		public string GetPrototype(string name)
		{
			
			return null;
		}

		public string GetExample(string name)
		{
			
			return null;
		}
	}
}
