/*
 * Entry point for the Penneo service: Connect initialises the shared connector once and records it
 * in a static flag, which CheckConnection tests before a case file is sent. NewCaseFile gives an
 * empty case file and Inventory lists case files for an application name and version.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1EC02C44-4CE8-413C-925A-25E4076459AE")]
	public class ExchangePenneoManagerClass : Interfaces.IExchangePenneoManager
	{
		/// <summary>
		/// Static, so one successful Connect serves every manager instance, and later calls with
		/// other credentials are ignored.
		/// </summary>
		private static bool Connected = false;

		public static void CheckConnection()
		{
			if (!Connected)
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoNotConnected"));
		}

		public void Connect(string Username, string Password, string Server)
		{
			if (!Connected)
			{
				if (string.IsNullOrEmpty(Username))
					throw new Exceptions.ExchangeException(TextManager.GetText("PenneoUsernameMissing"));
				if (string.IsNullOrEmpty(Password))
					throw new Exceptions.ExchangeException(TextManager.GetText("PenneoPasswordMissing"));
				if (string.IsNullOrEmpty(Server))
					Server = "app.penneo.com";

				if (Server.StartsWith("http://"))
					Server = Server.Remove(0, 7);
				if (!Server.StartsWith("https://"))
					Server = "https://" + Server;
				if (!Server.EndsWith("/"))
					Server += "/";
				Server += "api/v1/";

				Penneo.PenneoConnector.Initialize(Username, Password, Server);
				// Set only after Initialize returns, so a throwing Initialize leaves the manager
				// unconnected.
				Connected = true;
			}
		}

		public Interfaces.IExchangePenneoCaseFile NewCaseFile()
		{
			return new ExchangePenneoCaseFileClass();
		}

		public Interfaces.IExchangePenneoCaseFiles Inventory(string AppName, string AppVersion)
		{
			return new ExchangePenneoCaseFilesClass(AppName, AppVersion);
		}
	}
}
