/*
 * Plain property bags with no logic. Credential, sign-in and display fields are all strings,
 * several wrappers each hold one Container_Transaction array under their own property name, and
 * one wraps a single Container_UserProfile.
 */
namespace Shared.Classes.Cache
{
	public class IAccessCredential
	{
		public string Signature{ get; set; }
		public string AppKey{ get; set; }
		public string Username{ get; set; }
		public string Password{ get; set; }
		public string StateCode{get; set;}
		public string StateDesc{get; set;}
		public string LastLogin{get; set;}
		public string Nickname{get; set;}
	}

	public class ISignatureAppkey
	{
		public string Signature{ get; set; }
		public string AppKey{ get; set; }
		public string Nickname{get; set;}
		public string StateDesc{get; set;}
	}

	public class IState
	{
		public Container_Transaction[] State{get; set;}
	}

	public class IWasteCode
	{
		public Container_Transaction[] WasteCode{get; set;}
	}

	public class ITypeOfLicense
	{
		public Container_Transaction[] TypeOfLicense{get; set;}
	}

	public class ILicenseCategory
	{
		public Container_Transaction[] LicenseCategory{get; set;}
	}

	/// <summary>
	/// Coordinates are kept as strings, and nothing here parses or range-checks them.
	/// </summary>
	public class ILocations
	{
		public string Latitude{get; set;}
		public string Longitude{get; set;}
	}

	public class IUserProfile
	{
		public Container_UserProfile userProfile{ get; set; }
	}
}
