/*
 * Static helpers for skill effect animations: load a clip from Resources by skill id and add it to
 * an animation, destroy the animation's object, then unload unused assets and force a garbage
 * collection.
 */
using UnityEngine;
using System;
using EasyMotion2D;

public class ReleaseAnim : MonoBehaviour
{
    public static void SetAnimClips(SpriteAnimation _anim, SpriteAnimationClip _clip, string _skillId)
    {
        _clip = (SpriteAnimationClip)Resources.Load ("Root/SpriteAnimation_skill_effect/"+_skillId);
        _anim.AddClip (_clip);
    }
    public static void Release(SpriteAnimation _anim, SpriteAnimationClip _clip)
    {
        UnityEngine.Object.Destroy (_anim.gameObject);
        // These assignments only clear the local parameters, so callers' references stay set.
        _anim = null;
        _clip = null;
    }
    public static void ReleaseTrue()
    {
        Resources.UnloadUnusedAssets ();
        GC.Collect ();
    }
}
