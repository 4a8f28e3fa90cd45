/*
 * Exposes a settable, nullable end date whose name marks it as UTC.
 */
using System;
namespace XAct
{
    public interface IHasEndDateTimeUtc
    {
        DateTime? EndDateUtc { get; set; }
    }
}
