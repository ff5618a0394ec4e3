/*
 * Holds a scroll list reference and a release flag; Start and OnDisable do nothing.
 */
using UnityEngine;

public class ScrollistRelease : MonoBehaviour
{
    protected UIScrollList list;
    public bool isRelease = true;

    void  Start ()
    {
    }

    void  OnDisable ()
    {
    }
}
