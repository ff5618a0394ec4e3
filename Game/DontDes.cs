/*
 * Declares DontDes as an empty subclass of MonoSingletonDontDestroy, adding no members.
 */
using UnityEngine;

public class DontDes : MonoSingletonDontDestroy<DontDes>
{
        
}
