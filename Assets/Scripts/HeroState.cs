/*
 * Holds integer codes for hero states; the values 2 and 3 go unassigned.
 */
using UnityEngine;

public class HeroState
{
  public const int Free = 0;
  public const int Out = 1;
  public const int Acorss = 4;
  public const int AcorssBase = 5;
}
