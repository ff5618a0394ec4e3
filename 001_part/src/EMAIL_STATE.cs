public enum EMAIL_STATE
{
	/// <summary>
	/// Values 0 to 3 fixed explicitly.
	/// </summary>
	NOREAD	= 0,
	YESREAD	= 1,
	SAVE	= 2,
	DELETE	= 3,
}
