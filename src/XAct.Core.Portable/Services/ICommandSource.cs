/*
 * Exposes a command, its parameter and a target of type TTarget, all read-only.
 */
using System.Windows.Input;
using System.Windows;
namespace XAct
{
    public interface ICommandSource<TTarget>
    {
        #region Properties

        /// <summary>
        /// Inside namespace XAct, this resolves to XAct.ICommand rather than the
        /// System.Windows.Input one.
        /// </summary>
        ICommand Command { get; }
        object CommandParameter { get; }
        TTarget CommandTarget { get; }
        #endregion
    }
}
