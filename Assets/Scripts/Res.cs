/*
 * Holds a resource's sort and amount; resFlyEnd does nothing.
 */
using UnityEngine;

public class Res : MonoBehaviour
{
    public int _resSort;
    public int _resNum; 


    public void resFlyEnd()
    {
    }

}
