/*
 * Declares the Unity lifecycle handlers for wake, enable and disable, each with an empty body.
 */
using UnityEngine;

public class bgReleaseAndLoad : MonoBehaviour
{
    void Awake()
    {

    }

    void OnEnable()
    {
    }   
    void OnDisable()
    {
    }
}
