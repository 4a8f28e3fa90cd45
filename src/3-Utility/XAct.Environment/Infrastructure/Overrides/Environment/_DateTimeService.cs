/*
 * Supplies the current time shifted by an offset kept in the injected configuration, so the
 * reported clock can be moved. NowUTC subtracts that offset from the system UTC time, Now converts
 * the result to local time, and the SetUTCOffset overloads and ResetUTCOffset change the offset.
 */
using System;
using XAct.Services;

namespace XAct.Environment
{
    [DefaultBindingImplementation(typeof(IDateTimeService))]
    public class DateTimeService : IDateTimeService
    {
        private IDateTimeServiceConfiguration _configuration;

        public IDateTimeServiceConfiguration Configuration
        {
            get { return _configuration; }
        }

        [Obsolete("Use UTC, and convert to Local at UI level or other required ouput only.", false)]
        public DateTime Now
        {
            get { return NowUTC.ToLocalTime(); }
        }

        public DateTime NowUTC
        {
            get
            {
                // With an offset of one hour, a system time of 12:00 UTC is reported as 11:00.
                return DateTime.UtcNow.Subtract(_configuration.NowUtcOffset);
            }
        }


        public void SetUTCOffset(DateTime nowUTC)
        {
            if (nowUTC.Kind != DateTimeKind.Utc)
            {
                throw new Exception("SetNowUTC expects a dateTime in UTC format.");
            }

            if (nowUTC == DateTime.MinValue)
            {
                //Setting to default does nothing:
            }
            else
            {
                // The stored offset is system time minus the requested time. For example, asking
                // for 10:00 while the system reads 12:00 stores two hours, after which NowUTC
                // advances from 10:00 with the real clock.
                _configuration.NowUtcOffset = DateTime.UtcNow.Subtract(nowUTC);
            }
        }



        public void SetUTCOffset(TimeSpan timeSpanOffset)
        {
            _configuration.NowUtcOffset = timeSpanOffset;
        }



        public void ResetUTCOffset()
        {
            _configuration.NowUtcOffset = default(TimeSpan);
        }

        public DateTimeService(IDateTimeServiceConfiguration dateTimeServiceConfiguration)
        {
            _configuration = dateTimeServiceConfiguration;
        }
    }
}
