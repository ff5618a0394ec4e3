/*
 * Moves trans diagonally at ten units per second on each axis. Whenever it has travelled five
 * units from startPos, it reverses both axes and measures again from the new position.
 */
using UnityEngine;

public class TaskAnimNoCollider : MonoBehaviour {
    public Transform trans;
    Vector3 startPos;
    public bool IsBegin;
    private float x = 1; private float y = 1;

    void Start() {
        IsBegin = false;
    }
    public void StartAnim() {
        Debug.Log("Begin ");
        IsBegin = true;
        startPos = trans.position;
    }

    public void StopAnim() {
        IsBegin = false;
    }

    void Update() {
        trans.Translate(new Vector3(x, y, 0) * Time.deltaTime * 10);
        // Because the anchor is reset on each reversal, trans swings back and forth along one
        // diagonal. For example, with x and y at 1 it moves toward +x+y until five units out, then
        // heads back.
        if(Vector3.Distance(startPos,trans.position) >= 5.0f) {
            x = -x; y = -y;
            startPos = trans.position;
        }
    }
}
