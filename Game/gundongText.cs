/*
 * Scrolls queued strings right to left one at a time: Start queues four strings and shows the
 * first, and each Update moves the text 1.8 units left until its x passes a threshold left of the
 * camera, then resets it to the right and shows the next queued string.
 */
using System.Collections;
using UnityEngine;
using EasyMotion2D;
public class gundongText : MonoBehaviour
{
	
	public static bool isMain = true;
	public ArrayList stringList;
	public SpriteText MainStr;
	private Vector3 airVector3 = new Vector3();
	void Start()
	{
		stringList = new ArrayList();
		MainStr.Text = string.Empty;
		
		SetGunDontText("heellooasdfadsf");
		SetGunDontText("阿斯顿发放撒打发斯蒂芬");
		SetGunDontText("@@@@@@@@@@@@@@@@@@@@@@@@@@");
		SetGunDontText("￥￥￥￥￥￥￥￥￥￥￥￥￥￥￥￥￥￥");
		//显示第一个串
		MainStr.Text = (string)stringList[0];
		stringList.RemoveAt(0);
	}
	
	//缓冲字符串
	public void SetGunDontText(string str)
	{
		stringList.Add(str);
	}
	
	void Update()
	{
		if (isMain && MainStr.Text != string.Empty)
		{
			
			// The threshold is camera x minus the text width minus half the screen width; with the
			// camera at 0, a screen 800 wide and text 200 wide, the text moves until x reaches
			// -600.
			if (MainStr.transform.position.x > Camera.mainCamera.transform.position.x - MainStr.GetWidth(MainStr.Text) - Screen.width / 2)
			{
				airVector3.Set(MainStr.transform.position.x - 1.8f, MainStr.transform.position.y, MainStr.transform.position.z);
				MainStr.transform.position = airVector3;
			}
			else
			{
				airVector3.Set(Camera.mainCamera.transform.position.x + Screen.width / 2, MainStr.transform.position.y, MainStr.transform.position.z);
				MainStr.transform.position = airVector3;
				if (stringList.Count > 0)
				{
					
					MainStr.Text = (string)stringList[0];
					
					stringList.RemoveAt(0);
				}
				else if(stringList.Count == 0)
				{
					isMain = false;
				}
			}
		}
	}
	
}
