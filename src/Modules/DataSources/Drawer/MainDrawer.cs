/*
 * Builds the side menu's item list. The constructor fills the list itself with five entries, each
 * pairing an image name and a title with a page type. The order of the Add calls here is the order
 * in which items come out when the list is enumerated.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using Shared.Modules.Objects.Drawer;
using Shared.Services.Logs;
using Shared.Modules.Pages.Facility;
using Shared.Modules.Pages.Home;
using Shared.Modules.Pages.WasteDNA;
using Shared.Modules.Pages.WasteLabel;

namespace Shared.Modules.DataSources.Drawer
{
	public class MainDrawer : List<Objects.Drawer.MainDrawer>
	{
		public MainDrawer()
		{ 
			try
			{
				Add (new Objects.Drawer.MainDrawer (){ 
					ImageSource = "ic_launcher", 
					Title = "Premise Search",
					TargetType = typeof(HomePage)
				});

				Add (new Objects.Drawer.MainDrawer (){ 
					ImageSource = "ic_facilityList", 
					Title = "View Facility",
					TargetType = typeof(Facility)
				});

				Add (new Objects.Drawer.MainDrawer (){ 
					ImageSource = "ic_wasteDNA", 
					Title = "Waste DNA",
					TargetType = typeof(WasteDNA)
				});

				Add (new Objects.Drawer.MainDrawer (){ 
					ImageSource = "ic_wasteLabel", 
					Title = "Waste Label",
					TargetType = typeof(WasteLabel)
				});

				Add (new Objects.Drawer.MainDrawer (){ 
					ImageSource = "password_icon", 
					Title = "Change Password", 
					TargetType = typeof(Pages.ChangePassword)
				});
			}
			catch (Exception ex)
			{
				// An exception stops the remaining Adds, and entries added before it stay in the
				// list.
				Insights.Send ("MenuListData", ex);
			}
		}
	}
}
