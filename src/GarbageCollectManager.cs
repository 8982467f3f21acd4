/*
 * Forces a full garbage collection; GameManager calls it on Awake and on restart.
 */
using UnityEngine;
using System;

class GarbageCollectManager : MonoBehaviour 
{
  public static void Collector()
  {
    GC.Collect();
  }
}
