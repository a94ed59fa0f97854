/*
 * Event data that carries a command, the handler it is paired with, and a Cancel flag whose
 * starting value comes from the constructor and which any receiver of the args may change
 * afterwards.
 */
namespace JalreRex.Windows.Commands
{
    using System;

    public class BeforeCommandExecuteEventArgs : EventArgs
    {
        private Command command;
        private bool cancel;
        private ICommandHandler commandHandler;

        public BeforeCommandExecuteEventArgs(Command command, ICommandHandler commandHandler, bool cancel)
        {
            this.command = command;
            this.cancel = cancel;
            this.commandHandler = commandHandler;
        }

        public Command Command
        {
            get
            {
                return this.command;
            }
        }

        /// <summary>
        /// Cancel is the only settable member; Command and CommandHandler keep the values passed to
        /// the constructor.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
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
