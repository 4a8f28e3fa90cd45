/*
 * Exposes a settable, nullable start date whose name marks it as UTC.
 */
using System;

namespace XAct
{
    public interface IHasStartDateTimeUtc
    {
        DateTime? StartDateUtc { get; set; }
    }
}
