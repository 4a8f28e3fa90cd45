using System;

namespace XAct
{
    public static class TimeSpanExtensions
    {



        /// <summary>
        /// Adds an element of randomness (to help spread out service calls from a lot
        /// of machines).
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="fraction">The fraction.</param>
        /// <returns></returns>
        public static TimeSpan AddRandonmess(this TimeSpan timeSpan, int fraction = 4)
        {
            // Truncated to whole milliseconds; the result stays within input ± randMax.
            var input = (long) timeSpan.TotalMilliseconds;

            double retval = timeSpan.TotalMilliseconds;

            // A new Random per call is clock-seeded, so close calls may get the same offset.
            var r = new Random();

            //Calculate max rand:
            long randMax = input/fraction;

            //Don't get too crazy:
            if (randMax > 1000)
            {
                randMax = 1000;
            }

            //Random on a direction to go:
            var direction = r.Next(2);

            //Get a value for the time (either earlier or later):
            int adder = r.Next((int) randMax);

            retval += (direction == 0 ? (-adder) : adder);

            //Don't get too random
            if (retval > input + randMax)
            {
                retval = input + randMax;
            }

            if (retval < input - randMax)
            {
                retval = input - randMax;
            }
            return TimeSpan.FromMilliseconds((long) retval);
        }
    }
}
