/*
 * shakeCamera attaches this component to the main camera on first use and arms a six-frame
 * countdown. Update then offsets the camera randomly within ±0.1 on x and y.
 */
using UnityEngine;

/// <summary>
/// 震屏：主摄像机抖动几帧后回到原位
/// </summary>
public class ShakeScreen : MonoBehaviour
{
    //抖动的帧数
    const int SHAKE_FRAMES = 6;
    //抖动的幅度
    const float SHAKE_RANGE = 0.1f;

    Vector3 _origin;
    int _frames;

    //震动摄像机
    public static void shakeCamera()
    {
        Camera cam = Camera.main;
        if (cam == null)
            return;
        ShakeScreen shake = cam.GetComponent<ShakeScreen>();
        if (shake == null)
            shake = cam.gameObject.AddComponent<ShakeScreen>();
        //正在抖动时保留原位
        if (shake._frames == 0)
            shake._origin = cam.transform.position;
        shake._frames = SHAKE_FRAMES;
    }

    void Update()
    {
        if (_frames <= 0)
            return;
        --_frames;
        // Five frames are jittered; the sixth decrement reaches 0 and restores _origin exactly,
        // overwriting any other movement made during the shake.
        transform.position = _frames == 0 ? _origin
            : _origin + new Vector3(Random.Range(-SHAKE_RANGE, SHAKE_RANGE), Random.Range(-SHAKE_RANGE, SHAKE_RANGE), 0);
    }
}
