/*
 * Wraps a delegate as a WPF ICommand. Execute casts the command parameter to T and passes it to
 * the action, while CanExecute consults an optional predicate that ignores the parameter. The
 * non-generic subclass adapts a parameterless Action by wrapping it in a delegate that drops its
 * argument.
 */
using System;
using System.Windows.Input;

namespace WpfWordsLearner.Helper
{
    class BaseCommand<T> : ICommand
    {
        private readonly Action<T> _command = null;
        private readonly Func<bool> _canExecute = null;
        /// <summary>
        /// Holds the parameter of the latest Execute call.
        /// </summary>
        private T m_data = default(T);

        public BaseCommand(Action<T> command, Func<bool> canExecute = null)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            _canExecute = canExecute;
            _command = command;
        }

        public void Execute(object parameter)
        {
            // Throws InvalidCastException when the parameter is not a T.
            m_data = (T)parameter;
            _command.Invoke(m_data);
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            if (_canExecute == null)
                return true;
            return _canExecute.Invoke();
        }

        public event EventHandler CanExecuteChanged;
       
        protected void OnCanExecuteChanged()
        {
            EventHandler changed = this.CanExecuteChanged;
            if (changed != null)
            {
                changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A command whose action takes no parameter; any parameter given is ignored.
    /// </summary>
    class BaseCommand : BaseCommand<object>
    {
        public BaseCommand(Action command, Func<bool> canExecute = null)
            : base(delegate { command(); }, canExecute)
        {
        }
    }
}
