/*
 * Static fields share the selected dungeon id, stage id and stage type between classes.
 */
using UnityEngine;

public class PublicBianLiang : MonoBehaviour {
	
	//副本本id
	[HideInInspector]
	public static int fubenId=0;
	
	//小关卡id
	[HideInInspector]
	public static int xiaoguankaId;

	//小关卡类型;
	[HideInInspector]
	public static int xiaoguankaType;
}
