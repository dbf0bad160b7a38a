/*
 * Three integer power levels, ordered from 3 (highest) down to 1.
 */
using UnityEngine;

public class LeaguePower
{
    /// <summary>
    /// These are static fields, not constants, so they can be reassigned at runtime.
    /// </summary>
    public static int MaxPower = 3;
    public static int MidPower = 2;
    public static int NoPower = 1;
}
