/*
 * Routes a command to a single handler, either to run it or to refresh its state, through static
 * events. Any component can use these events to supply the active handler or to act before the
 * work happens. A caller either passes a host handler or lets GetActiveCommandHandler subscribers
 * choose one. With neither, execution does nothing and an update leaves the command disabled.
 */
using System;
using JalreRex.Commons;

namespace JalreRex.Windows.Commands
{
	public sealed class CommandBaseController
	{
		public static event EventHandler<BeforeCommandExecuteEventArgs> BeforeCommandExecute;
		public static event EventHandler<BeforeCommandUpdateEventArgs> BeforeCommandUpdate;
		public static event HandlerGetActiveCommandHandler GetActiveCommandHandler;

		/// <summary>
		/// Returns null when no one subscribes. With several subscribers, the multicast invocation
		/// returns only the last subscriber's handler.
		/// </summary>
		public static ICommandHandler FindActiveCommandHandler(Command command)
		{
			ICommandHandler commandHandler = null;

			if (GetActiveCommandHandler != null)
			{
				commandHandler = GetActiveCommandHandler(null, new CommandEventArgs(command));
			}

			return commandHandler;
		}

		public static void ExecuteOnCommandHandler(Command command)
		{
			ExecuteOnCommandHandler(command, null);
		}

		public static void ExecuteOnCommandHandler(Command command, ICommandHandler hostCommandHandler)
		{
			const bool bubbleEvent = true;
			ICommandHandler commandHandler;

			if (hostCommandHandler != null)
			{
				commandHandler = hostCommandHandler;
			}
			else
			{
				commandHandler = FindActiveCommandHandler(command);
			}

			if (commandHandler != null)
			{
				// Cancel starts false, so the command runs unless a BeforeCommandExecute
				// subscriber sets it to true.
				BeforeCommandExecuteEventArgs args = new BeforeCommandExecuteEventArgs(command, commandHandler, bubbleEvent) {Cancel = false};

				OnBeforeCommandExecute(args);

				bool cancel = args.Cancel;
				if (!cancel)
				{
					commandHandler.Execute(command);
				}
			}
		}

		public static void UpdateOnCommandHandler(Command command)
		{
			UpdateOnCommandHandler(command, null);
		}

		public static void UpdateOnCommandHandler(Command command, ICommandHandler hostCommandHandler)
		{
			ICommandHandler commandHandler;

			if (hostCommandHandler != null)
			{
				commandHandler = hostCommandHandler;
			}
			else
			{
				commandHandler = FindActiveCommandHandler(command);
			}

			// Enabled is reset to false inside the Begin/EndUpdate bracket, so a command with no
			// handler ends up disabled. IsSupportedCommand then sets the starting value.
			command.BeginUpdate();
			command.Enabled = false;

			if (commandHandler != null)
			{
				command.Enabled = commandHandler.IsSupportedCommand(command);
				commandHandler.Update(command);
				// Enabled is read after handler.Update, so the handler can still switch the
				// command off, which also skips BeforeCommandUpdate.
				if (command.Enabled)
				{
					OnBeforeCommandUpdate(new BeforeCommandUpdateEventArgs(command, commandHandler));
				}
				commandHandler.NotifyStateAfterUpdate(command);
			}

			command.EndUpdate();
		}

		/// <summary>
		/// The events are static, so subscribers always receive a null sender.
		/// </summary>
		private static void OnBeforeCommandExecute(BeforeCommandExecuteEventArgs args)
		{
			if (BeforeCommandExecute != null)
			{
				BeforeCommandExecute(null, args);
			}
		}

		private static void OnBeforeCommandUpdate(BeforeCommandUpdateEventArgs args)
		{
			if (BeforeCommandUpdate != null)
			{
				BeforeCommandUpdate(null, args);
			}
		}
	}
}
