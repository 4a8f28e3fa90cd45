/*
 * Command contract with parameterless execute and undo operations, each paired with a can-check,
 * plus an event for changes in whether the command can run.
 */
using System;
using System.Windows.Input;
using XAct.Services;
namespace XAct
{
    public interface ICommand : IHasExecutableAction
        {
        event EventHandler CanExecuteChanged;
        #region Methods
        bool CanExecute();
        bool CanUnExecute();
        void Execute();
        void UnExecute();

        #endregion
    }
}
