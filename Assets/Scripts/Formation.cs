/*
 * Unity component that holds an integer id and a list of 2D points.
 */
using UnityEngine;
using System.Collections.Generic;

public class Formation : MonoBehaviour
{
	public int _id;
	public List<Vector2> _vecList;
}
