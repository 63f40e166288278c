using System;
using System.Collections.Generic;

namespace AppDemonstrator.Core.Misc
{
    public static class Randomizer
    {
        /// <summary>
        /// A random number from min up to, but not including, max.
        /// </summary>
        public static int RandomNr(int min, int max)
        {
            return Random.Shared.Next(min, max);
        }

        /// <summary>
        /// Returns a new list with the items in random order; the given list is left as it is.
        /// </summary>
        public static List<T> Shuffle<T>(List<T> list)
        {
            List<T> result = new List<T>(list);
            for (int i = result.Count - 1; i > 0; i--)
            {
                int j = Random.Shared.Next(i + 1);
                (result[i], result[j]) = (result[j], result[i]);
            }
            return result;
        }
    }
}
