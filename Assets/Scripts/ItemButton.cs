/*
 * Unity component that stores one public integer, which Unity serializes and shows in the
 * Inspector.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour
{
    public int dataInt;
}
