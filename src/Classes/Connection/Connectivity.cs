using System;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Shared.Services.Logs;
using Shared.Settings.Panels;
using System.Net.Sockets;
using System.Threading.Tasks;
using Shared.Services.WCF;

namespace Shared.Classes.Connection
{
	public class Connectivity
	{
		public static bool isConnected{
			get { 
				//get the current value of the CrossConnectivity ** Connected state
				return CrossConnectivity.Current.IsConnected;
				}
		}

		public static void NoConnection()
		{
			Shared.Settings.Panels.Alert.Display ("Please ensure that you have network connectivity and try again.", "Connection lost", "OK");
		}

		public static void CheckDataConnection()
		{
			//a Connectivity Changed Event that will call the NoConnection method when connection lost
			CrossConnectivity.Current.ConnectivityChanged += (sender, args) => {

				//Display Connection lost
				if (!args.IsConnected)
					NoConnection ();
			};
		}

		public async static Task<bool> CheckServiceReachable()
		{
			return await CrossConnectivity.Current.IsReachable(Shared.Services.WCF.AppAgent.pointAddress, 50000);
		} 
	}
}
