/*
 * Static helpers that turn a count of seconds into zero-padded clock text: hours:minutes:seconds,
 * minutes:seconds followed by a colon, or plain seconds. Each one splits the count with integer
 * division and remainder, then pads any part that has a single digit.
 */
using UnityEngine;
using System;

public class TimeJiShi : MonoBehaviour
{
	/// <summary>
	/// Example: t = 3725 gives h = 1, m = 2, s = 5, so the result is "01:02:05"; below 3600 the
	/// hour stays 0 and prints as "00".
	/// </summary>
	static public string JiShiTime(int t)		//时分秒计时
	{
		string TimeValue = string.Empty;
		int h = 0;
		int m = 0;
		int s = 0;
		if (t >= 3600)
		{
			h = Convert.ToInt16(t / 3600);
			m = Convert.ToInt16((t % 3600) / 60);
			s = Convert.ToInt16((t % 3600) % 60);
		}
		else if (t >= 60)
		{
			m = Convert.ToInt16(t / 60);
			s = Convert.ToInt16(t % 60);
		}
		else 
		{
			s = Convert.ToInt16(t);
		}
		int len1 = h.ToString().ToCharArray().Length;
		int len2 = m.ToString().ToCharArray().Length;
		int len3 = s.ToString().ToCharArray().Length;
		// Padding goes by the digit count of each part's text, so a one-digit part gets a leading
		// "0" and two or more digits print as they are.
		TimeValue = (len1 > 1 ? h + ":" : "0" + h + ":") + (len2 > 1 ? m + ":" : "0" + m + ":") + (len3 > 1 ? s + "" : "0" + s);
		return TimeValue;
	}
	//分秒
	static public string JiShiTime_m(int t)
	{
		string TimeValue = string.Empty;
		int m = 0;
		int s = 0;
		if (t >= 60)
		{
			m = Convert.ToInt16(t / 60);
			s = Convert.ToInt16(t % 60);
		}
		else if (t >= 0)
		{
			s = Convert.ToInt16(t);
		}
		int len2 = m.ToString().ToCharArray().Length;
		int len3 = s.ToString().ToCharArray().Length;
		// Unlike JiShiTime, the seconds part also ends in ":"; t = 125 gives m = 2, s = 5 and so
		// "02:05:", and a negative t skips both branches and yields "00:00:".
		TimeValue = (len2 > 1 ? m + ":" : "0" + m + ":") + (len3 > 1 ? s + ":" : "0" + s + ":");
		return TimeValue;
	}

	//秒数
	static public string JiShiTime_Second(int t)
	{
		string TimeValue = string.Empty;
		int m = 0;
		// Convert.ToInt16 throws OverflowException when t is outside -32768 to 32767; 7 gives "07"
		// and 42 gives "42".
		m = Convert.ToInt16(t);
		
		int len3 = m.ToString().ToCharArray().Length;
		TimeValue =   (len3 > 1 ? string.Empty + m : "0" + m);
		return TimeValue;
	}
}
