/*
 * Orders boxed ints ascending by their difference. For example, 3 and 5 give -2.
 */
using UnityEngine;
using System.Collections;

class skillComparer : IComparer
{
	public skillComparer()
	{}
	
	public int Compare( object x , object y )
	{
		return (int)x - (int)y;
	}
}
