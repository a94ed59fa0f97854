/*
 * Read-only event data that pairs a command with a handler; unlike the execute variant it has no
 * Cancel flag, so receivers can inspect but cannot veto.
 */
namespace JalreRex.Windows.Commands
{
    using System;

    public class BeforeCommandUpdateEventArgs : EventArgs
    {
        private Command command;
        private ICommandHandler commandHandler;

        /// <summary>
        /// Both values are stored as given, with no null check.
        /// </summary>
        public BeforeCommandUpdateEventArgs(Command command, ICommandHandler commandHandler)
        {
            this.command = command;
            this.commandHandler = commandHandler;
        }

        public Command Command
        {
            get
            {
                return this.command;
            }
        }

        public ICommandHandler CommandHandler
        {
            get
            {
                return this.commandHandler;
            }
        }
    }
}
