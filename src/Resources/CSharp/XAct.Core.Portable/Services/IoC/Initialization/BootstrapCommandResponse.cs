/*
 * Command result with an object payload that also carries the results of library binding
 * initialization, held in the plain settable property that IBootstrapCommandResponse requires.
 */
using XAct.Commands;
namespace XAct.Services.IoC.Initialization
{
    public class BootstrapCommandResponse : CommandResultBase<object>, IBootstrapCommandResponse
    {
        private IInitializeLibraryBindingsResults _initializeLibraryServicesResults;
        public IInitializeLibraryBindingsResults InitializeLibraryServicesResults
        {
            get
            {
                return _initializeLibraryServicesResults;
            }
            set
            {
                _initializeLibraryServicesResults = value;
            }
        }
    }
}
