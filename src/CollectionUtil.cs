/*
 * Static helpers for lists, arrays and dictionaries, plus dice rolls built on UnityEngine.Random.
 * getFromDict, tryGetItemDic and tryGetItemAt return default(T) instead of throwing for a missing
 * key or an out-of-range index. The integer rolls in hitInRandomQianfen, hitInRandom(int, int) and
 * getRandomItem go through randomRange, which makes the upper bound inclusive. Sorting works in
 * place: PaoSort is a stable bubble sort, and QuickSort recurses through GetMiddleFroQuickSort,
 * which partitions around the first element and compares through getCompareValue. Helpers that
 * mutate change the list passed in rather than returning a copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class CollectionUtil
{
    public static T getFromDict<K, T>(Dictionary<K, T> dict, K key)
    {
        T obj;
        // A missing key leaves obj at default(T), so callers get null or zero rather than an
        // exception.
        dict.TryGetValue(key, out obj);
        return obj;
    } 
    // 现持有的列表，是否包括了 取出num个，若不包括，就不停 随机取值 添加 array 中的值
    // 若 当前 list 的值 比 需要的 num 大，就 随机删除 list中的值
    public static List<T> getRandomItems<T>(IList<T> array, int num)
    {
        List<T> list = new List<T>();
        // Whole copies of array are appended while at least one more full copy still fits. For 3
        // items and num 7 this adds two copies (6 items) and stops, because 7 - 6 = 1 is less than
        // 3. With an empty array and a non-negative num the loop is skipped and an empty list is
        // returned.
        while (array.Count > 0 && num - list.Count >= array.Count)
        {
            list.AddRange(array);
        }
        // For a non-empty array, rest is always below array.Count here, so it is filled without
        // repeats from one more copy.
        int rest = num - list.Count;
        List<T> picked = new List<T>(array);
        // Removing Count - rest random entries leaves exactly rest of them in their source order,
        // so the example ends with 7 items.
        int removeCount = array.Count - rest;
        for (int i = 0; i < removeCount; i++)
        {
            // Unity's int Range excludes its upper bound, so the index always lies inside picked.
            picked.RemoveAt(UnityEngine.Random.Range(0, picked.Count));
        }
        list.AddRange(picked);
        return list;
    }

    public static int getIndexOfInArray<T>(IList<T> array, T item)
    {
        // The scan runs from the end, so with duplicates the index of the last match is returned;
        // -1 means no element equals item.
        for (int i = array.Count - 1; i >= 0; i--)
        {
            if (array[i].Equals(item))
            {
                return i;
            }
        }
        return -1;
    }

    public static int getIndexOfInArray<T>(T[] array, T item)
    {
        for (int i = array.Length - 1; i >= 0; i--)
        {
            if (array[i].Equals(item))
            {
                return i;
            }
        }
        return -1;
    }
    public static bool arrayContain<T>(IList<T> array, T item)
    {
        for (int i = array.Count - 1; i >= 0; i--)
        {
            if (array[i].Equals(item))
            {
                return true;
            }
        }
        return false;
    }
    // 这里的 arr1 一般是需要要检验的标准，而 arr2 最好是需要检测的列表
    // 需要顺序的话 就逐项 比较是否相等
    // 不需要顺序 就 找到相同的项 移除掉，若 arr2 还有剩余 则不等
    public static bool isArryEquip<T>(IList<T> arr1, IList<T> arr2, bool needOrder)
    {
        if (needOrder)
        {
            if (arr1.Count != arr2.Count)
            {
                return false;
            }
            for (int i = 0; i < arr1.Count; i++)
            {
                if (!arr1[i].Equals(arr2[i]))
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            if (arr1.Count != arr2.Count)
            {
                return false;
            }
            List<T> list = new List<T>(arr2);
            for (int j = 0; j < arr1.Count; j++)
            {
                // Each match removes only one copy from the working list, so duplicates must occur
                // equally often. [1,1,2] against [1,2,2] fails when the second 1 is not found.
                int num = list.IndexOf(arr1[j]);
                if (num < 0)
                {
                    return false;
                }
                list.RemoveAt(num);
            }
            return list.Count == 0;
        }
    }

    public static void calTwoArryDiff<T>(IList<T> arr1, IList<T> arr2, out List<T> onlyArr1Has, out List<T> onlyArr2Has)
    {
        // List.Remove drops only the first occurrence, so this is a count-aware difference. arr1
        // [1,1,2] and arr2 [1,3] give onlyArr1Has [1,2] and onlyArr2Has [3], and the inputs stay
        // unchanged.
        onlyArr1Has = new List<T>(arr1);
        for (int i = 0; i < arr2.Count; i++)
        {
            onlyArr1Has.Remove(arr2[i]);
        }
        onlyArr2Has = new List<T>(arr2);
        for (int j = 0; j < arr1.Count; j++)
        {
            onlyArr2Has.Remove(arr1[j]);
        }
    }
    // 创建数组，比如
    // starV == 1, endV == 6, interal == 2
    // 那么数组元素含 1，3 ，5, interal == 3 时就是 1 4
    public static int[] createIntArr(int starV, int endV, int interal)
    {
        // Null, not an empty array, comes back when the step is zero or points away from endV, so
        // callers must check for it.
        if (interal == 0)
        {
            return null;
        }
        if ((starV < endV && interal < 0) || (starV > endV && interal > 0))
        {
            return null;
        }
        // Integer division truncates toward zero, so endV is included only when a step lands on
        // it. Descending 6, 1, -2 gives (1 - 6) / -2 = 2, plus 1, which yields 6, 4, 2; starV
        // equal to endV yields one element.
        int num = (endV - starV) / interal + 1;
        int[] array = new int[num];
        int value = starV;
        int idx = 0;
        while (idx < num)
        {
            array[idx] = value;
            value += interal;
            idx++;
        }
        return array;
    }

    public static bool isIdxIvalid(int idx, int len)
    {
        return idx >= 0 && idx < len;
    }

    public static void removeNullInArr<T>(IList<T> arr)
    {
        // Walking backwards means a removal never shifts an index still to be visited; value-type
        // elements never compare equal to null and stay.
        for (int i = arr.Count - 1; i >= 0; i--)
        {
            if (arr[i] == null)
            {
                arr.RemoveAt(i);
            }
        }
    }

    public static List<T> cloneList<T>(List<T> list)
    {
        List<T> copy = new List<T>();
        copy.AddRange(list);
        return copy;
    }
    public static T[] cloneArr<T>(T[] arr)
    {
        T[] array = new T[arr.Length];
        arr.CopyTo(array, 0);
        return array;
    }
    /// <summary>
    /// Each row is copied separately, so rows of the result can change without touching the source,
    /// though the elements themselves are shared.
    /// </summary>
    public static T[][] cloneArr2<T>(T[][] arr)
    {
        if (arr.Length <= 0)
        {
            return new T[0][];
        }
        T[][] array = new T[arr.Length][];
        for (int i = 0; i < arr.Length; i++)
        {
            array[i] = CollectionUtil.cloneArr<T>(arr[i]);
        }
        return array;
    }
    public static void copyArr<T>(IList<T> arr1, IList<T> arr2, int from1, int end1, int from2)
    {
        // Copies arr1[from1..end1], end inclusive, into arr2 from from2 onward, skipping positions
        // past the end of either list instead of throwing; from1 2, end1 4, from2 0 fills
        // arr2[0..2].
        for (int i = from1, j = from2; i <= end1; i++, j++)
        {
            if (i < arr1.Count && j < arr2.Count)
            {
                arr2[j] = arr1[i];
            }
        }
    }

    public static List<T> arrToList<T>(T[] arr)
    {
        List<T> list = new List<T>(arr);
        return list;
    }

    public static T[] subArr<T>(T[] arr, int beginidx, int len)
    {
        // A negative len means up to the end, and a len running past the end is clamped. With
        // length 5, beginidx 3 and len 4, len2 becomes 2 and the items at indexes 3 and 4 are
        // returned.
        int len2 = len;
        if (len2 < 0)
        {
            len2 = arr.Length - beginidx;
        }
        if (beginidx + len2 > arr.Length)
        {
            len2 = arr.Length - beginidx;
        }
        T[] array = new T[len2];
        for (int i = 0; i < len2; i++)
        {
            array[i] = arr[beginidx + i];
        }
        return array;
    }
    /// <summary>
    /// rate is in thousandths: the roll is 1 to 1000 inclusive, so rate 250 hits on 250 of 1000
    /// outcomes.
    /// </summary>
    public static bool hitInRandomQianfen(int rate)
    {
        if (rate <= 0)
        {
            return false;
        }
        if (rate >= 1000)
        {
            return true;
        }
        return CollectionUtil.randomRange(1, 1000) <= rate;
    }
    public static bool hitInRandom(float rate)
    {
        if (rate <= 0f)
        {
            return false;
        }
        if (rate >= 1f)
        {
            return true;
        }
        rate = Mathf.Clamp01(rate);
        return UnityEngine.Random.Range(0f, 1f) <= rate;
    }
    public static bool hitInRandom(int rate, int sum)
    {
        // Rolls 1 to sum inclusive, so rate 3 with sum 10 hits on 3 of 10 outcomes. Rate 0 never
        // hits, and a rate at or above sum always does.
        return CollectionUtil.randomRange(1, sum) <= rate;
    }

    public static int randomRange(int a, int b)
    {
        // Unity's int Range excludes its maximum, so adding 1 makes b reachable: randomRange(1, 6)
        // returns 1 to 6.
        return UnityEngine.Random.Range(a, b + 1);
    }
    public static float randomRange(float a, float b)
    {
        return UnityEngine.Random.Range(a, b);
    }
    public static T tryGetItemAt<T>(this T[] array, int idx)
    {
        // Out-of-range indexes, negative ones included, return default(T) instead of throwing.
        if (idx < 0 || idx >= array.Length)
        {
            return default(T);
        }
        return array[idx];
    }
    public static T tryGetItemAt<T>(this IList<T> array, int idx)
    {
        if (idx < 0 || idx >= array.Count)
        {
            return default(T);
        }
        return array[idx];
    }
    public static T tryGetItemDic<T, K>(IDictionary<K, T> dic, K key)
    {
        // Works like getFromDict but accepts any IDictionary; the type parameters come value
        // first, key second.
        T result = default(T);
        dic.TryGetValue(key, out result);
        return result;
    }
    public static T getItemAtIdxCirculaion<T>(IList<T> arr, int idx)
    {
        // Wraps a non-negative idx around the list: Count 4 and idx 9 give index 1.
        idx %= arr.Count;
        return arr[idx];
    }
    /// <summary>
    /// 随机返回list或数组的某项
    /// </summary>
    /// <param name="arr"></param>
    /// <returns>返回的某项</returns>
    public static T getRandomItem<T>(IList<T> arr)
    {
        if (arr.Count <= 0)
        {
            return default(T);
        }
        int num = CollectionUtil.randomRange(0, arr.Count - 1);
        return arr[num];
    }


    public static int hitRateArrr(IList<float> arr)
    {
        // Roulette pick over weights laid end to end across [0, 1]. The roll is reduced by each
        // weight until it falls inside one, so [0.2, 0.5, 0.3] with roll 0.6 passes index 0 (0.6 -
        // 0.2 = 0.4) and returns 1.
        float num = UnityEngine.Random.Range(0f, 1f);
        for (int i = 0; i < arr.Count; i++)
        {
            if (num <= arr[i])
            {
                return i;
            }
            num -= arr[i];
        }
        // If the weights add up to less than the roll, index 0 is the fallback.
        return 0;
    }
    #region small fish sort
    public static void PaoSort<T>(this IList<T> array, Comparison<T> func)
    {
        T t;
        // Each pass bubbles the smallest remaining item from the end down to position i. Swaps
        // happen only when func returns a positive value, so equal items keep their order. func is
        // called directly, without getCompareValue's fallback.
        for (int i = 0; i < array.Count - 1; i++)
        {
            for (int j = array.Count - 1; j > i; j--)
            {
                if (func.Invoke(array[j - 1], array[j]) > 0)
                {
                    t = array[j - 1];
                    array[j - 1] = array[j];
                    array[j] = t;
                }
            }
        }
    }

    public static void swapArrItem<T>(IList<T> arr, int idx1, int idx2)
    {
        T temp = arr[idx1];
        arr[idx1] = arr[idx2];
        arr[idx2] = temp;
    }
    #endregion
    #region quick sort
    public static void QuickSort<T>(IList<T> array, Comparison<T> func)
    {
        // An empty list gives right -1, so nothing recurses.
        CollectionUtil.QuickSort<T>(array, 0, array.Count - 1, func);
    }
    public static void QuickSort<T>(IList<T> array, int left, int right, Comparison<T> func)
    {
        if (left < right)
        {
            // num is the pivot's final index; it is already in place, so both recursive calls
            // exclude it.
            int num = CollectionUtil.GetMiddleFroQuickSort<T>(array, left, right, func);
            CollectionUtil.QuickSort<T>(array, left, num - 1, func);
            CollectionUtil.QuickSort<T>(array, num + 1, right, func);
        }
    }
    public static void reverseArr<T>(IList<T> arr)
    {
        // Swaps mirror pairs up to the midpoint; in an odd-length list the middle item stays.
        int num = arr.Count / 2;
        int count = arr.Count;
        for (int i = 0; i < num; i++)
        {
            T t = arr[i];
            arr[i] = arr[count - 1 - i];
            arr[count - 1 - i] = t;
        }
    }
    private static int GetMiddleFroQuickSort<T>(IList<T> array, int left, int right, Comparison<T> func)
    {
        // Hole-filling partition with the first element as pivot. The right scan skips items
        // greater than the pivot and moves the next one into the hole at left; the left scan skips
        // smaller items and moves one into the hole at right. Writing t at left each round keeps
        // the pivot in the current hole, and left ends as its final index.
        T t = array[left];
        while (left < right)
        {
            while (left < right && CollectionUtil.getCompareValue<T>(t, array[right], func) < 0)
            {
                right--;
            }
            if (left < right)
            {
                array[left] = array[right];
                left++;
            }
            while (left < right && CollectionUtil.getCompareValue<T>(t, array[left], func) > 0)
            {
                left++;
            }
            if (left < right)
            {
                array[right] = array[left];
                right--;
            }
            array[left] = t;
        }
        return left;
    }
    private static int getCompareValue<T>(T a, T b, Comparison<T> func)
    {
        // A null func falls back to the first argument's IComparable; with neither, every pair
        // compares as equal.
        if (func != null)
        {
            return func.Invoke(a, b);
        }
        if (a is IComparable)
        {
            return (a as IComparable).CompareTo(b);
        }
        return 0;
    }
    #endregion
    public static void resizeArr<T>(ICollection<T> arr, int size)
    {
        // Only grows, padding with default(T); a smaller size leaves the collection unchanged.
        while (size > arr.Count)
        {
            arr.Add(default(T));
        }
    }
    public static void setArrayAllNull<T>(IList<T> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // Writes default(T), which for value types is 0 or false rather than null.
            list[i] = default(T);
        }
    }
    public static void traceArr<T>(IList<T> arr)
    {
        MyLog.LogNormal(CollectionUtil.traceArrStr<T>(arr));
    }
    public static string traceArrStr<T>(this IList<T> arr)
    {
        string[] array = new string[arr.Count];
        for (int i = 0; i < arr.Count; i++)
        {
            T t = arr[i];
            // Concatenating with string.Empty turns a null element into an empty string, so the
            // strings "a" and null print as [a,].
            array[i] = t + string.Empty;
        }
        return "[" + string.Join(",", array) + "]";
    }
    public delegate bool FindHandler<T>(T item);
    public static T[] FindAll<T>(T[] array, CollectionUtil.FindHandler<T> handler)
    {
        List<T> list = new List<T>();
        for (int i = 0; i < array.Length; i++)
        {
            T t = array[i];
            if (handler(t))
            {
                list.Add(t);
            }
        }
        // No match returns null, not an empty array, so callers must test for null.
        if (list.Count <= 0)
        {
            return null;
        }
        return list.ToArray();
    }
}
