/*
 * Owns the commands and the executors, and re-evaluates the commands whenever the WinForms message
 * loop goes idle. On each Application.Idle it raises Update and then calls DoUpdate on every
 * command. Dispose unhooks the static Idle event, which would otherwise keep referencing the
 * manager, and disposes the commands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalreRex.Windows.Commands
{
	public class CommandManager : IDisposable
	{
		private bool disposed;
		private readonly CommandCollection commands;
		private readonly Dictionary<Type, CommandExecutor> commandExecutors;
		public event EventHandler Update;

		public CommandManager()
		{
			commandExecutors = new Dictionary<Type, CommandExecutor>();
			commands = new CommandCollection(this);
			System.Windows.Forms.Application.Idle += ApplicationIdle;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					System.Windows.Forms.Application.Idle -= ApplicationIdle;
					foreach (Command command in commands)
					{
						command.Dispose();
					}

				}

				disposed = true;
			}
		}

		public CommandCollection Commands => commands;
		

		public void RegisterCommandExecutor(CommandExecutor executor)
		{
			// Keyed by the executor's declared type, so registering a second executor for the same
			// type throws.
			commandExecutors.Add(executor.CommandExecutorType, executor);
		}


		internal CommandExecutor GetCommandExecutor(object target)
		{
			// Returns the first executor whose type the target is an instance of. If both a base
			// type and a derived type are registered, dictionary enumeration order decides which
			// one wins.
			foreach (KeyValuePair<Type, CommandExecutor> ite in commandExecutors)
			{
				if (ite.Key.IsInstanceOfType(target))
				{
					return ite.Value;
				}
			} 
			// Throws instead of returning null when no registered type matches.
			throw new Exception($"No CommandExecutor registered por type \"{target.GetType()}\"");
		}

		private void ApplicationIdle(object sender, EventArgs e)
		{
			OnUpdate(EventArgs.Empty);
		}

		protected virtual void OnUpdate(EventArgs eventArgs)
		{
			if (Update != null)
			{
				Update(this, eventArgs);
			}

			foreach (Command command in commands)
			{
				command.DoUpdate();
			}
		}
	}
}
