/*
 * An immutable pair of execute and update delegates, both set once in the constructor. As a
 * struct, a default instance holds null for both.
 */
namespace JalreRex.Windows.Commands
{
	public struct CommandHandlerDelegates
	{
		private readonly ExecuteDelegate executeDelegate;
		private readonly UpdateDelegate updateDelegate;

		public CommandHandlerDelegates(ExecuteDelegate executeDelegate, UpdateDelegate updateDelegate)
		{
			this.executeDelegate = executeDelegate;
			this.updateDelegate = updateDelegate;
		}

		public ExecuteDelegate ExecuteDelegate => executeDelegate;

		public UpdateDelegate UpdateDelegate => updateDelegate;
	}
}
