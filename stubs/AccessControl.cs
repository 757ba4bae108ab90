// Stand-in for the vendor framework's users and sign-in (Welririx.Core.AccessControl): the signed-in
// user and its rights, read from the AppUser and UserRight tables of the database.
namespace Welririx.Core.AccessControl
{
	using System.Linq;
	using Welririx.Core.Data;

	public class SessionUser
	{
		public SessionUser(string userName) { UserName = userName; }

		public string UserName { get; private set; }

		/// <summary>Granted when a right of the user is the path or one of its beginnings.</summary>
		public bool HasAccess(string[] securityPath)
		{
			string path = string.Join("/", securityPath);
			return DataProvider.Current.Query("SELECT Path FROM UserRight WHERE UserName = @p0", UserName).Rows.Cast<System.Data.DataRow>()
				.Any(r => path == (string)r[0] || path.StartsWith((string)r[0] + "/"));
		}

		/// <summary>No server licence is ever purchased in this stand-in.</summary>
		public bool HasPurchasedServerLicense(string licenseName) { return false; }
	}

	public interface IAccessUser : IComponent
	{
		string UserName { set; }
		Result Load();
		Result ComparePassword(string password, ref bool match);
	}

	public class AccessUser : IAccessUser
	{
		string password;

		public string UserName { get; set; }

		public Result Load()
		{
			object value = DataProvider.Current.Scalar("SELECT Password FROM AppUser WHERE UserName = @p0", UserName);
			password = value as string;
			return value == null ? Result.NoDataFound : Result.Success;
		}

		public Result LoadByKey() { return Load(); }

		/// <summary>Fails only when no user was loaded; a wrong password sets match to false.</summary>
		public Result ComparePassword(string password, ref bool match)
		{
			if (this.password == null) return Result.Failure(-1, "User not loaded");
			match = this.password == (password ?? "");
			return Result.Success;
		}
	}
}
