/*
 * Describes the module to the module list: its fixed name, localized description, the company
 * details it can supply, and a factory for VismaBusinessModuleClass. It also declares the
 * parameters that ReadCompanies reads and limits availability to the "NO" language.
 */
using System;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class VismaBusinessModuleEnumerationItem : SqlServerEnumerationItemClass
    {
        public override string Name
        {
            get
            {
                return "Visma Business";
            }
        }

        public override string Description
        {
            get
            {
                return TextManager.GetText("VismaBusinessModuleDescription");
            }
        }

        public override AvailableDetails AvailableDetails
        {
            get
            {
                // The flag combination says that both company number and name are supplied.
                return AvailableDetails.CompanyNo
                        | AvailableDetails.Name;
            }
        }

        public override IExchangeServerModule GetServerModule()
        {
            return new VismaBusinessModuleClass();
        }

        public override IExchangeServerModuleParameters GetServerModuleParameters()
        {
            // Parameters are built once. The base call must create Parameters first, because Add
            // is called on it right after.
            if (Parameters == null)
            {
                base.GetServerModuleParameters();
                this.Parameters.Add("Schema",
                    TextManager.GetText("ParameterVismaBusinessSchemaText"),
                    TextManager.GetText("ParameterVismaBusinessSchemaHint"),
                    false, true, 120
                    );
                // Left blank, this makes ReadCompanies search every database whose name contains
                // "vbsys".
                this.Parameters.Add("SystemDatabase",
                    TextManager.GetText("ParameterVismaBusinessSystemDatabaseText"),
                    TextManager.GetText("ParameterVismaBusinessSystemDatabaseHint"),
                    false, true, 120
                    );
                this.Parameters.Add("SystemSchema",
                    TextManager.GetText("ParameterVismaBusinessSystemSchemaText"),
                    TextManager.GetText("ParameterVismaBusinessSystemSchemaHint"),
                    false, true, 120
                    );
            }
            return Parameters;
        }

        public override bool AvailableInLanguage(string Language)
        {
            // This is an exact, case-sensitive comparison, so "no" is rejected and a null Language
            // throws.
            return Language.Equals("NO");
        }

    }
}
