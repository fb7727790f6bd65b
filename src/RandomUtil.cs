/*
 * Static helpers for weighted picks, single random picks and picks without replacement from lists,
 * all using Unity's Random.
 */
using System.Collections;
using UnityEngine;




using System.Collections.Generic;

    public class RandomUtil
    {


        public static T selectByRate<T>(IList<int> percentages, IList<T> array)
        {
            MyLog.Asset(array.Count == percentages.Count, "lengths are not equal!");
            int num = percentages.Count;
            int sum = 0;
            for (int i = 0; i < num; i++)
            {
                sum += percentages[i];
            }
            // Integer Range excludes sum, and each entry owns [tmp, tmp + weight). With weights
            // {1, 3} and sum 4, roll 0 picks the first and 1 to 3 the second. All-zero weights
            // match no interval and fall through to array[0].
            int rand = Random.Range(0, sum);
            int tmp = 0;
            for (int i = 0; i < num; i++)
            {
                if (rand >= tmp && rand < tmp + percentages[i])
                {
                    return array[i];
                }
                tmp += percentages[i];
            }
            return array[0];
        }

        public static T selectByRate<T>(float[] percentages, IList<T> array)
        {
            MyLog.Asset(array.Count == percentages.Length, "lengths are not equal!");
            int num = percentages.Length;
            float sum = 0;
            for (int i = 0; i < num; i++)
            {
                sum += percentages[i];
            }
            // Float Range can return both ends, and here the intervals are (tmp, tmp + weight].
            // With {0.2, 0.8}, a roll of 0.5 picks the second, while a roll of exactly 0 falls
            // through to array[0].
            float rand = Random.Range(0f, sum);
            float tmp = 0;
            for (int i = 0; i < num; i++)
            {
                if (rand > tmp && rand <= tmp + percentages[i])
                {
                    return array[i];
                }
                tmp += percentages[i];
            }
            return array[0];
        }

        /// <summary>
        /// Get a element at random in the array
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static T getRandomElementInArray<T>(IList<T> array)
        {
            int index = Random.Range(0, array.Count);
            return array[index];
        }

        /// <summary>
        /// Get random elements in the array
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static List<T> getRandomElementsInArray<T>(IList<T> array, int num)
        {
            // Asking for the whole list or more returns a copy in the original order; asking for
            // zero or fewer returns an empty list.
            if (num >= array.Count)
            {
                return new List<T>(array);
            }

            List<T> ret = new List<T>();
            List<T> tmp = new List<T>(array);
            for (int i = 0; i < num; i++)
            {
                int index = Random.Range(0, tmp.Count);
                ret.Add(tmp[index]);
                // Removing the drawn item from the working copy means no position is picked twice.
                tmp.RemoveAt(index);
            }
            return ret;
        }

    }
