/*
 * Plain data holder that pairs an integer rule id with a rule string.
 */
using UnityEngine;
using LitJson;

public class BattleRule
{
	public int ruleId;
	public string ruleStr;
}
