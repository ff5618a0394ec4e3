/*
 * Destroys the attached game object one second after it starts.
 */
using UnityEngine;

//发射的如果是子弹，预设体添加此脚本
public class AutoDes : MonoBehaviour {

	void Start () {
        Invoke("Des", 1.0f);//子弹的生命周期（1.0秒）
	}
    void Des()
    {
        Destroy(this.gameObject);
    }
}
