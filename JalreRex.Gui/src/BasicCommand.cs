#region References...

using System;
using System.Windows.Input;

using Microsoft.Practices.Composite;

#endregion

namespace JalreRex.Gui
{
    /// <summary>
    /// Basic Command With Enable/Disable Supports
    /// </summary>
    public abstract class BasicCommand : ICommand, IActiveAware
    {
        #region Local Variables...

        /// <summary>
        /// Loacl Variables For IsActive State
        /// </summary>
        private bool isActive = true;

        #endregion

        #region Public API...

        /// <summary>
        /// Fires When ActiveState Is Changed
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion

        #region ICommand Members
        // Execute
        public abstract void Execute(object parameter);

        /// <summary>
        /// Can Execute The Command
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public virtual bool CanExecute(object parameter)
        {
            // The result ignores IsActive, so an inactive command still reports that it can run
            // unless a derived class overrides this.
            return true;
        }

        #endregion
        /// <summary>
        /// Starts as true from the field initializer, so a new command counts as active until this
        /// is set otherwise.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                this.isActive = value;               
            }
        }
        public event EventHandler IsActiveChanged;
        public void ForceChangeCanExecute()
        {
            
        }

        private void OnActiveChanged(object sender, EventArgs e)
        {
        }        
    }
}
