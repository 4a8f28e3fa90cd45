using System;
using System.Collections;
using System.Collections.Generic;

namespace XAct.Commands
{
    /// <summary>
    /// Contract for a result of a command.
    /// </summary>
    public interface ICommandResponse
    {
        /// <summary>
        /// Gets a value indicating whether the action was a success.
        /// </summary>
        /// <value>
        /// <c>true</c> if [success]; otherwise, <c>false</c>.
        /// </value>
        bool Success { get; }

        /// <summary>
        /// Gets a summary message describing the overall result.
        /// <para>
        /// If there is no error, the message should be null.
        /// </para>
        /// <para>
        /// If there was an error, the message should be meaningful and user friendly.
        /// If your associated view does not want to display the "Message", instead
        /// displaying the collection of <see cref="ICommandResponse.Exceptions"/>, then
        /// consider putting in User friendly messages into the Exceptions.
        /// </para>
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets a collection of exceptions that occurred, along with friendly user messages.
        /// </summary>
        /// <value>
        /// The exceptions.
        /// </value>
        IEnumerable<Exception> Exceptions { get; }


        /// <summary>
        /// Adds an exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        void AddException(Exception exception);

    }
}
