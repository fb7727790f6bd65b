/*
 * Keeps a dictionary and a list of the same values side by side: the list holds insertion order
 * and index access, the dictionary holds key lookup. Every mutator changes both, so they stay in
 * step.
 */
using System.Collections.Generic;

public class DicAndList<K, V>
{
    public Dictionary<K, V> dic;

    public List<V> list;

    public DicAndList()
    {
        dic = new Dictionary<K, V>();
        list = new List<V>();
    }

    public void addItem(K k, V v)
    {
        if (dic.ContainsKey(k))
        {
            // A duplicate key is only logged, and both collections are left unchanged.
            MyLog.LogError("DicAndList contain key " + k);
        }
        else
        {
            dic.Add(k, v);
            list.Add(v);
        }
    }

    public void setItem(K k, V v)
    {
        if (dic.ContainsKey(k))
        {
            V val = dic[k];
            // Replaces the first list entry equal to the old value. If two keys hold equal values,
            // that entry may be the other key's slot.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Equals(val))
                {
                    list[i] = v;
                    break;
                }
            }
            dic[k] = v;
        }
        else
        {
            dic.Add(k, v);
            list.Add(v);
        }
    }

    public void removeItemByKey(K k)
    {
        V val = default(V);
        if (dic.TryGetValue(k, out val))
        {
            dic.Remove(k);
            list.Remove(val);
        }
    }

    public void removeItemByValue(V v)
    {
        int idx = list.IndexOf(v);
        if (idx >= 0)
        {
            removeItemAt(idx);
        }
    }

    public void removeItemAt(int idx)
    {
        if (idx >= 0 && idx < list.Count)
        {
            V val = list[idx];
            list.RemoveAt(idx);
            // Removes the first key whose value equals the removed one. The loop breaks right
            // after Remove, so enumeration does not continue over the modified dictionary.
            foreach (KeyValuePair<K, V> item in dic)
            {
                if (item.Value.Equals(val))
                {
                    dic.Remove(item.Key);
                    break;
                }
            }
        }
    }

    public bool ContainsKey(K k)
    {
        return dic.ContainsKey(k);
    }

    /// <summary>
    /// Returns default(V) for a missing key, so a stored default is indistinguishable from absence.
    /// Use ContainsKey to tell them apart.
    /// </summary>
    public V getItemByKey(K k)
    {
        V value = default(V);
        dic.TryGetValue(k, out value);
        return value;
    }

    public V getItemByIdx(int idx)
    {
        if (idx >= 0 && idx < list.Count)
        {
            return list[idx];
        }
        return default(V);
    }

    public void clear()
    {
        dic.Clear();
        list.Clear();
    }
}
