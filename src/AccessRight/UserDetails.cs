namespace SolvoRio.AccessRight
{
	/// <summary>
	/// The signed-in user.
	/// </summary>
	public class UserDetails
	{
		public string userid = "";
	}
}
