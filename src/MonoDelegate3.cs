/*
 * Callback signature that takes a GameObject and a Collision and returns nothing.
 */
using UnityEngine;

public delegate void MonoDelegate3(GameObject go, Collision collision);
