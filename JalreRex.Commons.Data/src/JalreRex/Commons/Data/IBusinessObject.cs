/*
 * Declares a contract for objects that expose a readable and writable integer Oid.
 */
namespace JalreRex.Commons.Data
{
	public interface IBusinessObject
	{
		int Oid {get; set;}
	}
}
