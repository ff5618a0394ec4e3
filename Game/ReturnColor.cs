/*
 * Turns a color string into a Color, skipping the first character.
 */
using UnityEngine;

public class ReturnColor : MonoBehaviour {
	
	public static Color SetColor (string _colorString) {
		
			string _easTemp = _colorString.Substring(1,2);
			float _red = System.Convert.ToInt32(_easTemp,16);
			
			string _easTempb = _colorString.Substring(3,2);
			float _blue = System.Convert.ToInt32(_easTempb,16);
		
			string _easTempc = _colorString.Substring(5,2);
			float _green = System.Convert.ToInt32(_easTempc,16);
		
			// The three hex pairs become red, green and blue in that order, so "#ff8000" gives (1,
			// 128/255, 0).
			Color _Color = new Color(_red/255f,_blue/255f,_green/255f);
		
			return _Color;
	}
}
