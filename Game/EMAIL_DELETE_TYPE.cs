/// <summary>
/// Selects deleting one mail with 0 or all mails with 1.
/// </summary>
public enum EMAIL_DELETE_TYPE
{
	ONE		= 0,
	ALL		= 1,
}
