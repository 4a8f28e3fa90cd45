using System;

namespace XAct.Environment
{
    /// <summary>
    /// Contract for the configuration of the <see cref="IDateTimeService"/>.
    /// </summary>
    public interface IDateTimeServiceConfiguration
    {
        /// <summary>
        /// Gets or sets the offset subtracted from the current UTC time.
        /// </summary>
        TimeSpan NowUtcOffset { get; set; }
    }
}
