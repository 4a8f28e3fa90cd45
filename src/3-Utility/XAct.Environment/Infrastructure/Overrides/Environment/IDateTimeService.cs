using System;

namespace XAct.Environment
{
    /// <summary>
    /// Contract for a service that gives the current time,
    /// offset as its configuration says.
    /// </summary>
    public interface IDateTimeService
    {
        /// <summary>
        /// Gets the configuration, holding the offset.
        /// </summary>
        IDateTimeServiceConfiguration Configuration { get; }

        /// <summary>
        /// Gets the current local time.
        /// </summary>
        [Obsolete("Use UTC, and convert to Local at UI level or other required ouput only.", false)]
        DateTime Now { get; }

        /// <summary>
        /// Gets the current UTC time, less the offset.
        /// </summary>
        DateTime NowUTC { get; }

        /// <summary>
        /// Sets the offset so that <see cref="NowUTC"/> gives the given UTC time now.
        /// </summary>
        void SetUTCOffset(DateTime nowUTC);

        /// <summary>
        /// Sets the offset.
        /// </summary>
        void SetUTCOffset(TimeSpan timeSpanOffset);

        /// <summary>
        /// Resets the offset to none.
        /// </summary>
        void ResetUTCOffset();
    }
}
