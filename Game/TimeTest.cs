/*
 * Formats a count of seconds as an HH:MM:SS string and pads each part to at least two digits.
 */
using UnityEngine;
using System;

public class TimeTest : MonoBehaviour
{
	
    //秒转换成几点几分几秒
    //@param t 秒
    public static string SecondsTime(int t)
    {
        string strTime = string.Empty;
        int hours = 0;
        int minute = 0;
        int seconds = 0;
        // Values of an hour or more are split into hours, minutes and seconds. For example, 3725
        // gives 1, 2 and 5, which format as "01:02:05".
        if (t >= 3600)
        {
            // Convert.ToInt16 throws OverflowException once the hours exceed 32767, which is from
            // t = 117964800 up.
            hours = System.Convert.ToInt16(t / 3600);
            minute = System.Convert.ToInt16((t % 3600) / 60);
            seconds = System.Convert.ToInt16((t % 3600) % 60);
        }
        else if (t >= 60)
        {
            minute = System.Convert.ToInt16(t / 60);
            seconds = System.Convert.ToInt16(t % 60);
        }
        else
        {
            seconds = System.Convert.ToInt16(t);
        }
        int ilenghtHours = hours.ToString().ToCharArray().Length;
        int ilenghtMin = minute.ToString().ToCharArray().Length;
        int ilenghtSec = seconds.ToString().ToCharArray().Length;
        // Parts with one digit get a leading "0". Hours with three or more digits print in full,
        // so 360000 seconds gives "100:00:00".
        strTime = ((ilenghtHours > 1) ? hours + ":" : "0" + hours + ":") + ((ilenghtMin > 1) ? minute + ":" : "0" + minute + ":") + ((ilenghtSec > 1) ? seconds + "" : "0" + seconds);
        // Zero and negative inputs always return "00:00:00", replacing the string built above.
        if (t <= 0)
        {
            strTime = "00:00:00";
        }
        return strTime;
    }
}
