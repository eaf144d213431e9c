namespace SolvoRio.AccessRight.Access
{
	/// <summary>
	/// The actions a screen asks the signed-in user's right for.
	/// </summary>
	public enum AuthorisedUserAction_Enum
	{
		ADD,
		EDIT,
		DELETE,
		NEW,
		Add,
		Edit,
		Delete
	}
}
