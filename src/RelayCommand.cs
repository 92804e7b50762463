/*
 * Wraps a delegate as an ICommand whose CanExecute always returns true.
 */
using System;
using System.Windows.Input;

internal class RelayCommand : ICommand
{
    private readonly Action<object> _action;

    /// <summary>
    /// Handlers are discarded, since CanExecute never changes.
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
        add { }
        remove { }
    }

    public RelayCommand(Action<object> action)
    {
        _action = action;
    }

    public RelayCommand(Action action)
    {
        // The parameterless form ignores the command parameter.
        _action = (obj) => action();
    }

    public void Execute(object parameter = null)
    {
        _action(parameter);
    }

    public bool CanExecute(object parameter = null)
    {
        return true;
    }
}
