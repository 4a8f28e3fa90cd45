namespace XAct
{
    using System;

    /// <summary>
    /// Extensions to the <see cref="Random"/>
    /// </summary>
    public static class RandomExtensions
    {
        /// <summary>
        /// Generate a Random positive integer between 0 and <paramref name="maximum"/>.
        /// </summary>
        /// <param name="random">The random number generator instance.</param>
        /// <param name="maximum">The maximum.</param>
        /// <returns></returns>
        public static int Random(this Random random, int maximum)
        {
            random.ValidateIsNotDefault("random");
            // Next returns 0 up to maximum - 1, so maximum itself is never produced; 0 yields 0
            // and a negative maximum throws ArgumentOutOfRangeException.
            return random.Next(maximum);
        }

        /// <summary>
        /// Generate a Random integer from <paramref name="minimum"/> to  <paramref name="maximum"/>.
        /// </summary>
        /// <param name="random">The random number generator instance.</param>
        /// <param name="minimum">The minimum.</param>
        /// <param name="maximum">The maximum.</param>
        /// <returns></returns>
        public static int Random(this Random random, int minimum, int maximum)
        {
            random.ValidateIsNotDefault("random");
            // The range is minimum inclusive to maximum exclusive: with 5 and 10, Next(5) gives 0
            // to 4, so results are 5 to 9. Equal bounds return minimum; maximum below minimum
            // makes Next throw.
            return random.Next(maximum - minimum) + minimum;
        }
    }
}
