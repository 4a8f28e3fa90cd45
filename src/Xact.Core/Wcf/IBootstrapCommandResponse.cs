/*
 * Command result over object that exposes settable library binding initialization results.
 */
using XAct.Commands;

namespace XAct.Services.IoC.Initialization
{
    public interface IBootstrapCommandResponse : ICommandResult<object>
    {
        IInitializeLibraryBindingsResults InitializeLibraryServicesResults { get; set; }
    }

}
