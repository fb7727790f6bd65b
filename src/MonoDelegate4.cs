/*
 * Callback signature that takes a GameObject and a second GameObject as other.
 */
using UnityEngine;

public delegate void MonoDelegate4(GameObject go, GameObject other);
