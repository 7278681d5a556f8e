using System;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Exchange module enumeration item for DI-Regnskap
	/// </summary>
	public class DIModuleEnumerationItem : ExchangeModuleEnumerationItemClass
	{
		/// <summary>
		/// Name of module
		/// </summary>
		public override string Name { get { return "DI-Regnskap"; } }
		/// <summary>
		/// Module description
		/// </summary>
		public override string Description { get { return "Importerer saldobalanse og transaksjoner direkte fra DI-Regnskap."; } }
		/// <summary>
		/// This is a server module
		/// </summary>
		public override ModuleType ModuleType { get { return ModuleType.Server; } }
		/// <summary>
		/// Returns module parameters
		/// </summary>
		/// <returns>Module parameters</returns>
		public override IExchangeServerModuleParameters GetServerModuleParameters()
		{
			// Built once and then cached, so every caller gets the same parameter set.
			if (Parameters == null)
			{
				Parameters = new ExchangeServerModuleParametersClass();
				Parameters.Add("Username", TextManager.GetText("ParameterUsernameText"), TextManager.GetText("ParameterUsernameHint"), true, 120);
				// The Password entry uses ParameterType.Password; the keys "Username" and
				// "Password" must match the ones Connect reads.
				Parameters.Add("Password", TextManager.GetText("ParameterPasswordText"), TextManager.GetText("ParameterPasswordHint"), true, false, ParameterType.Password, 120);
			}
			return Parameters;
		}

		/// <summary>
		/// Returns server module
		/// </summary>
		/// <returns>Server module</returns>
		public override IExchangeServerModule GetServerModule()
		{
			// Each call returns a new unconnected module with its own temporary file list.
			return new DIModuleClass();
		}

		/// <summary>
		/// Available in Norwegian only
		/// </summary>
		/// <param name="Language">Language</param>
		/// <returns>Truth value</returns>
		public override bool AvailableInLanguage(string Language)
		{
			// The comparison is exact and case-sensitive, so only "NO" matches; a null Language
			// throws.
			return Language.Equals("NO");
		}
	}
}
