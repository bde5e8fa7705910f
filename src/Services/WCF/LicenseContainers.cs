#undef DEBUG


using Acr.UserDialogs;
using MoreLinq;
using XamrinApp;
using Xamarin.Forms;
using Shared.Services.Data;
using Shared.Interfaces;
using Shared.Classes.Dependencies.Interfaces;
using Shared.Modules;
#if MONODROID
using Android.App;
#endif

namespace Shared.Services.WCF
{
	public class Container_LicenseCategory
	{
		public string LicenseDesc { get; set; }
		public string LicenseCode { get; set; }
	}

	public class Container_LicenseInfo
	{
		public string LicenseNo { get; set; }
		public string TypeOfLicense { get; set; }
		public string WasteGroup { get; set; }
		public string ExpiredDate { get; set; }
	}


}
