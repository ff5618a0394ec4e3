/*
 * Lets a touch drag this object. Each frame every touch is raycast, and a touch hitting a
 * Player-tagged collider records its start point. As that touch moves, it places the object at the
 * touch's world x and y while keeping the object's own z.
 */
using UnityEngine;

public class mBG : MonoBehaviour {
    public float dragAmount;
    protected int touchCount = 0;
    protected Ray ray;
    protected RaycastHit hit;
    protected int SlideSize;
    protected Vector2 v2Screen;
    protected Vector2 v2Curr;
  
	// Use this for initialization
	void Start()  {
	
	}
	
	// Update is called once per frame
	void Update () {
        touchCount = Input.touchCount;
        if ( touchCount > 0 ) {
            foreach ( Touch touch in Input.touches ) {
                ray = Camera.mainCamera.ScreenPointToRay( touch.position );
                // Only hits within 1000 units count.
                if ( Physics.Raycast( ray ,out hit, 1000 ) ) {
                    if ( hit.transform.tag == "Player" ) {
                        if ( touch.phase == TouchPhase.Began ) {
                            v2Screen = touch.position;
                        }
                        else if ( touch.phase == TouchPhase.Moved ) {
                            v2Curr = touch.position;
                            Vector3 pos = Camera.main.ScreenToWorldPoint( v2Curr );
                            transform.position = new Vector3( pos.x , pos.y , transform.position.z );
                        }
                        else if ( touch.phase == TouchPhase.Ended ) {
                           
                        }
                    }
                }
            }
        }
	}
    void LateUpdate() { //委托当鼠标按下且移动的时候
         if ( isSlider() && touchCount == 0 ) {
         } 
    }
    public bool isSlider() { //判断是否滑动
        // Measures the distance from the began position to the last moved position. For example,
        // points 30 pixels apart with SlideSize 20 return true.
        float curr = Vector2.Distance( v2Screen , v2Curr );
        if ( curr >= SlideSize ) { //判断是否滑动距离大于特定像素
            return true;
        }
        return false;
    }
}
