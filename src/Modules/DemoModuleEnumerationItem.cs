/*
 * Describes the demo module to the module list: a fixed name and description, the server module
 * type, company number and name as the available details, and a factory that returns a new
 * DemoModuleClass. It builds its own parameter collection with required username and password
 * entries instead of the SQL Server set. The collection is cached on the first call, and the
 * module is offered only for language "NO".
 */
using System;

using Cyvevia.Utils.Exchange.Modules.Classes;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
	public class DemoModuleEnumerationItem : ExchangeModuleEnumerationItemClass
	{
		public override string Name
		{
			get { return "Demo"; }
		}

		public override string Description
		{
			get { return "Importerer saldobalanse og transaksjoner direkte fra et fiktivt system."; }
		}

		public override ModuleType ModuleType
		{
			get { return ModuleType.Server; }
		}

		public override AvailableDetails AvailableDetails
		{
			get
			{
				// The flags combine with bitwise OR, so both details are reported together.
				return AvailableDetails.CompanyNo | AvailableDetails.Name;
			}
		}

		public override IExchangeServerModuleParameters GetServerModuleParameters()
		{
			if (Parameters == null)
			{
				Parameters = new ExchangeServerModuleParametersClass();
				Parameters.Add(
						"Username",
						TextManager.GetText("ParameterUsernameText"),
						TextManager.GetText("ParameterUsernameHint"),
						true,
						120
					);
				Parameters.Add(
						"Password",
						TextManager.GetText("ParameterPasswordText"),
						TextManager.GetText("ParameterPasswordHint"),
						true,
						false,
						Interfaces.ParameterType.Password,
						120
					);
			}
			return Parameters;
		}

		public override IExchangeServerModule GetServerModule()
		{
			return new DemoModuleClass();
		}

		public override bool AvailableInLanguage(string Language)
		{
			return Language.Equals("NO");
		}
	}
}
