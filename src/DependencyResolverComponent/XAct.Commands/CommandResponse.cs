using System;
using System.Collections.Generic;

namespace XAct.Commands
{

    public class CommandResponse : ICommandResponse
    {
        private readonly List<Exception> _exceptions = new List<Exception>();

        private bool _success;
        public bool Success
        {
            get { return _success; }

            set
            {
                _success = value;
            }
        }


        /// <summary>
        /// Gets or sets the optional human message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the optional collection of exception
        /// </summary>
        public IEnumerable<Exception> Exceptions
        {
            // A copy is returned, so callers cannot change the list; AddException is the only way
            // in.
            get { return _exceptions.ToArray();}
        }

        /// <summary>
        /// Adds an additional exception thrown while executing.
        /// </summary>
        /// <param name="exception"></param>
        public void AddException(Exception exception)
        {
            // Null is rejected, so the list never holds null entries.
            if (exception == null)
            {
                throw new ArgumentException("exception");
            }

            _exceptions.Add(exception);
        }


        /// <summary>
        /// These are shared static instances. Any change to Success, Message or exceptions is seen
        /// by every holder.
        /// </summary>
        public static CommandResponse DefaultSuccess = new CommandResponse
            {
                Success = true,
                Message = "Default Success"
            };

        public static CommandResponse DefaultFailure = new CommandResponse
            {
                Success = false,
                Message = "Default Faulure"
            };
    }
}
