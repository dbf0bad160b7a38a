/*
 * Plain data record holding an integer id, an open flag and a level threshold.
 */
using UnityEngine;

public class Fun
{
	public int funId;
	public bool isOpen;
	public int needLv;
}
