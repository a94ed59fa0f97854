/*
 * Declares string-keyed counter operations, where increment and decrement take a project title
 * while CheckSum, SePuedeInsertar, RemoveSession and the long indexer take a project session id.
 */
namespace JalreRex.Commons.Data
{
	public interface ISessionRecordCount
	{ 
	   	void IncrementaRegistros(string projectTitle); 
		void DecrementaRegistros(string projectTitle);
		long CheckSum(string projectSessionId);
	  	bool SePuedeInsertar(string projectSessionId);
		void RemoveSession(string projectSessionId);
		long this[string projectSessionId] { get; set; }
		string ProjectSessionIdMCG { get; set; }
		void RecalculaTotales(string project);
	}
}
