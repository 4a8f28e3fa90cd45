using System;
using XAct.Services;

namespace XAct.Environment
{
    /// <summary>
    /// The configuration of the <see cref="IDateTimeService"/>.
    /// </summary>
    [DefaultBindingImplementation(typeof(IDateTimeServiceConfiguration), BindingLifetimeType.SingletonScope)]
    public class DateTimeServiceConfiguration : IDateTimeServiceConfiguration
    {
        /// <summary>
        /// Gets or sets the offset subtracted from the current UTC time.
        /// </summary>
        public TimeSpan NowUtcOffset { get; set; }
    }
}
