/*
 * Serializable data holder for a car's name and four current integer stats.
 */
using UnityEngine;

[System.Serializable]
public class CarProperties
{
  public string       _CarName;
  public int          _CurFuelCapacity;
  public int          _CurBoost;
  public int          _CurDamageResistance;
  public int          _CurScoreMultiplier;
}
