/*
 * Callback signature that takes a GameObject and a Collider and returns nothing.
 */
using UnityEngine;

public delegate void MonoDelegate2(GameObject go, Collider other);
