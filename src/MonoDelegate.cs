/*
 * Callback signature that takes one GameObject and returns nothing.
 */
using UnityEngine;

public delegate void MonoDelegate(GameObject go);
