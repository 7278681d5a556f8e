/*
 * Base description for modules that read from SQL Server. It builds a cached parameter set with a
 * required server drop-down, an optional username and password, and numeric connection and command
 * timeouts. The drop-down is filled by asking SqlDataSourceEnumerator for the servers it can see.
 * Subclasses extend the set by calling this method first when their Parameters is still null.
 */
using Microsoft.Win32;
using System.Data;
using System.Data.Sql;

using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange
{
	/// <summary>
	/// Åpen klasse for enumerasjonselement for moduler som bruker MS SQL Server.
	/// </summary>
	public class SqlServerEnumerationItemClass : ExchangeModuleEnumerationItemClass
	{
		public virtual string BrowseServers(object sender)
		{
			string Result = "";

			SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
			DataTable dt = instance.GetDataSources();

			foreach (DataRow row in dt.Rows)
			{
				string ServerName = row["ServerName"].ToString();
				string InstanceName = row["InstanceName"].ToString();
				if (!string.IsNullOrEmpty(InstanceName))
					ServerName += "\\" + InstanceName;
				Result += "\r\n" + ServerName;
			}
			// Each entry was prefixed with CRLF, so dropping the first two characters removes the
			// leading separator. When no servers are found, the result is an empty string.
			if (!string.IsNullOrEmpty(Result) && (Result.Length > 2))
				return Result.Substring(2);
			else
				return "";
		}

		public override IExchangeServerModuleParameters GetServerModuleParameters()
		{
			if (Parameters == null)
			{
				Parameters = new ExchangeServerModuleParametersClass();

				IExchangeServerModuleParameter Server = Parameters.Add(
						"Server",
						TextManager.GetText("ParameterSqlServerText"),
						TextManager.GetText("ParameterSqlServerHint"),
						true,
						Interfaces.ParameterType.DropDown,
						0
					);
				// BrowseServers runs only when this handler is invoked, not while the parameters
				// are being built.
				Server.OnGetDropDownItems += new GetDropDownItemsEventHandler(BrowseServers);
				Parameters.Add(
						"Username",
						TextManager.GetText("ParameterUsernameText"),
						TextManager.GetText("ParameterUsernameHint"),
						false,
						120
					);
				Parameters.Add(
						"Password",
						TextManager.GetText("ParameterPasswordText"),
						TextManager.GetText("ParameterPasswordHint"),
						false,
						false,
						Interfaces.ParameterType.Password,
						120
					);

				Parameters.Add(
						"ConnectionTimeout",
						TextManager.GetText("ParameterSqlConnectionTimeoutText"),
						TextManager.GetText("ParameterSqlConnectionTimeoutHint"),
						false,
						true,
						ParameterType.Number,
						40
					);
				Parameters.Add(
						"CommandTimeout",
						TextManager.GetText("ParameterSqlCommandTimeoutText"),
						TextManager.GetText("ParameterSqlCommandTimeoutHint"),
						false,
						true,
						ParameterType.Number,
						40
					);
			}
			return Parameters;
		}
	}
}
