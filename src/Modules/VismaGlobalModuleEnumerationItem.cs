/*
 * Lists the Visma Global module under a fixed name and localized description, creates
 * VismaGlobalModuleClass, limits it to the "NO" language, and adds one checkbox parameter.
 */
using System;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class VismaGlobalModuleEnumerationItem : SqlServerEnumerationItemClass
    {
        public override string Name
        {
            get
            {
                return "Visma Global";
            }
        }

        public override string Description
        {
            get
            {
                return TextManager.GetText("VismaGlobalModuleDescription");
            }
        }

        public override IExchangeServerModule GetServerModule()
        {
            return new VismaGlobalModuleClass();
        }

        public override bool AvailableInLanguage(string Language)
        {
            return Language.Equals("NO");
        }
        /// <summary>
        /// Built once after the base parameters. SimpleCompanyList defaults to false in
        /// ReadCompanies, and ticking it skips the lookups in each database's CompanyInformation
        /// table.
        /// </summary>
        public override IExchangeServerModuleParameters GetServerModuleParameters()
        {
            if (Parameters == null)
            {
                base.GetServerModuleParameters();
                this.Parameters.Add("SimpleCompanyList", "Selskapsliste", "Forenklet metode", false, true,
                    ParameterType.Checkbox, 120);
            }
            return Parameters;
        }

    }
}
