/*
 * Runs a static method named by a command message, loading its assembly and type by name through
 * reflection. Execute casts the message, FindElements resolves and caches the target method, and
 * the method is then invoked with the message's parameters and no instance.
 */
using System;
using System.Reflection;
using XAct.Commands;

namespace XAct
{
    public class LateBoundCommandMessageHandler : CommandMessageHandlerBase<IHasLateBoundCommandMessage, ICommandResponse>
    {
        private Assembly _assembly;
        private Type _classType;
        private MethodInfo _targetMethod;
        private Exception _findException;
        /// <summary>
        /// Compared by reference, so the lookup repeats only when a different message object
        /// arrives; a failed lookup stays cached as well.
        /// </summary>
        private IHasAssemblyAndTypeAndMethodNamesAndParameters _lastCommand;

        public override void Execute(IHasLateBoundCommandMessage commandMessage)
        {
            var asNameTypeMethodParams = commandMessage as IHasAssemblyAndTypeAndMethodNamesAndParameters;

            if (!FindElements(asNameTypeMethodParams))
            {
                // The stored lookup failure travels as the inner exception.
                throw new ArgumentException("commandMessage", _findException);
            }

            // A null target means only static methods can run here, and their return value is
            // discarded.
            _targetMethod.Invoke(null, asNameTypeMethodParams.Parameters);
        }

        private bool FindElements(IHasAssemblyAndTypeAndMethodNamesAndParameters lateBoundCommandMessage)
        {

            if (_lastCommand != lateBoundCommandMessage)
            {
                _targetMethod = null;
                _findException = null;
                try
                {
                    _assembly = Assembly.Load(lateBoundCommandMessage.AssemblyName);
                    _classType = _assembly.GetType(lateBoundCommandMessage.TypeFullName, true);
                    // GetMethod returns null when no public method has that name, so FindElements
                    // reports false with no stored exception.
                    _targetMethod = _classType.GetMethod(lateBoundCommandMessage.MethodName);
                }
                catch (Exception exception)
                {
                    _findException = exception;
                }
                _lastCommand = lateBoundCommandMessage;
            }
            return _targetMethod != null;
        }
    }
}
