using System.Windows.Input;
using System;
namespace GarviRa.HSMSilverlight
{
    /// <summary>
    /// An ICommand that is configured with a delegate to be invoked on Execute
    /// and another delegate to be invoked to determine CanExecute.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private Func<object, bool> canExecute;
        private Action<object> executeAction;
        private bool canExecuteCache;

        /// <summary>
        /// Creates a new instance of a DelegateCommand with the specified Execute and
        /// CanExecute methods.
        /// </summary>
        /// <param name="executeAction">The method to call on Execute</param>
        /// <param name="canExecute">The method to call on CanExecute</param>
        public DelegateCommand(Action<object> executeAction,
                               Func<object, bool> canExecute)
        {
            this.executeAction = executeAction;
            this.canExecute = canExecute;
        }

        #region ICommand overrides

        /// <summary>
        /// Determines whether this command can be executed.
        /// </summary>
        /// <param name="parameter">The optional command parameter</param>
        /// <returns>Whether this command can be executed</returns>
        public bool CanExecute(object parameter)
        {
            // The result is not stored; the delegate runs on every query, so it should be cheap
            // and free of side effects. A null delegate makes this call throw.
            return this.canExecute(parameter);
        }

        /// <summary>
        /// Event to be fired when changes in the capacity of the command to get
        /// executed are produced.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Defines the method to be called when the command is invoked
        /// </summary>
        /// <param name="parameter">
        /// A parameter passed to the command.
        /// </param>
        public void Execute(object parameter)
        {
            // Execute does not check CanExecute. The state machines guard each transition on _s
            // themselves.
            this.executeAction(parameter);
        }

        #endregion

        public void RaiseCanExecuteChanged()
        {
            // Handlers run synchronously on the calling thread, so call this from the UI thread
            // when bound controls listen. With no handlers it does nothing.
            if (this.CanExecuteChanged != null) this.CanExecuteChanged(this, new EventArgs());
        }
    }
}
