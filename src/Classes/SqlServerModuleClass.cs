using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Exceptions;

namespace Cyvevia.Utils.Exchange.Classes
{
	/// <summary>
	/// Åpen klasse for servermoduler som leser fra MS SQL Server, med parametrene som
	/// SqlServerEnumerationItemClass viser.
	/// </summary>
	public class SqlServerModuleClass : ExchangeServerModuleClass
	{
		protected SqlConnection Connection;
		private int CommandTimeout = 30;

		/// <summary>
		/// With no Username, Windows authentication is asked for. The connection allows several
		/// open readers at once, since some modules read while another command runs.
		/// </summary>
		public override void Connect(string Parameters)
		{
			base.Connect(Parameters);
			SqlConnectionStringBuilder Builder = new SqlConnectionStringBuilder();
			Builder.DataSource = Server;
			if (string.IsNullOrEmpty(Username))
				Builder.IntegratedSecurity = true;
			else
			{
				Builder.UserID = Username;
				Builder.Password = Password;
			}
			Builder.MultipleActiveResultSets = true;
			int ConnectionTimeout = this.Parameters.GetInt("ConnectionTimeout", 0);
			if (ConnectionTimeout > 0)
				Builder.ConnectTimeout = ConnectionTimeout;
			CommandTimeout = this.Parameters.GetInt("CommandTimeout", 0);

			Disconnect();
			SqlConnection NewConnection = new SqlConnection(Builder.ConnectionString);
			try
			{
				NewConnection.Open();
			}
			catch (SqlException e)
			{
				NewConnection.Dispose();
				throw new ExchangeException(e.Message, e);
			}
			Connection = NewConnection;
		}

		public override void Disconnect()
		{
			if (Connection != null)
			{
				Connection.Dispose();
				Connection = null;
			}
		}

		public override bool Connected
		{
			get { return (Connection != null) && (Connection.State == ConnectionState.Open); }
		}

		/// <summary>
		/// A CommandTimeout parameter above 0 overrides the Timeout the module asks for.
		/// </summary>
		protected DbCommand CreateCommand(string SQL, int Timeout = 30)
		{
			CheckConnection();
			DbCommand Command = Connection.CreateCommand();
			Command.CommandText = SQL;
			Command.CommandTimeout = CommandTimeout > 0 ? CommandTimeout : Timeout;
			return Command;
		}

		/// <summary>
		/// The column's index; a missing column throws the FieldNotFound text when Required,
		/// and gives -1 otherwise.
		/// </summary>
		protected int FieldByName(DbDataReader Reader, string Name, bool Required = true)
		{
			for (int i = 0; i < Reader.FieldCount; i++)
				if (string.Equals(Reader.GetName(i), Name, StringComparison.OrdinalIgnoreCase))
					return i;
			if (Required)
				throw new ExchangeException(TextManager.GetText("FieldNotFound", Name));
			return -1;
		}

		protected string GetStr(DbDataReader Reader, int Index)
		{
			return Reader.IsDBNull(Index) ? "" : Convert.ToString(Reader.GetValue(Index));
		}

		protected int GetInt(DbDataReader Reader, int Index)
		{
			return Reader.IsDBNull(Index) ? 0 : Convert.ToInt32(Reader.GetValue(Index));
		}

		protected double GetDouble(DbDataReader Reader, int Index)
		{
			return Reader.IsDBNull(Index) ? 0 : Convert.ToDouble(Reader.GetValue(Index));
		}

		protected DateTime GetDate(DbDataReader Reader, int Index)
		{
			return Reader.IsDBNull(Index) ? DateTime.MinValue : Convert.ToDateTime(Reader.GetValue(Index));
		}
	}
}
