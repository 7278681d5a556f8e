namespace Cyvevia.Utils.Exchange.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.24sevenoffice.com/authenticate/v001/authenticate.asmx")]
        public string Cyvevia_Utils_Exchange_TwentyFourSevenOffice_Authenticate_Authenticate {
            get {
                return ((string)(this["Cyvevia_Utils_Exchange_TwentyFourSevenOffice_Authenticate_Authenticate"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.24sevenoffice.com/Economy/Account/V004/Accountservice.asmx")]
        public string Cyvevia_Utils_Exchange_TwentyFourSevenOffice_BalanceService_BalanceService {
            get {
                return ((string)(this["Cyvevia_Utils_Exchange_TwentyFourSevenOffice_BalanceService_BalanceService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.24sevenoffice.com/Economy/Accounting/V001/TransactionService.asmx")]
        public string Cyvevia_Utils_Exchange_TwentyFourSevenOffice_TransactionService_TransactionService {
            get {
                return ((string)(this["Cyvevia_Utils_Exchange_TwentyFourSevenOffice_TransactionService_TransactionService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.24sevenoffice.com/Client/V001/ClientService.asmx")]
        public string Cyvevia_Utils_Exchange_TwentyFourSevenOffice_ClientService_ClientService {
            get {
                return ((string)(this["Cyvevia_Utils_Exchange_TwentyFourSevenOffice_ClientService_ClientService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.24sevenoffice.com/Project/V001/ProjectService.asmx")]
        public string Cyvevia_Utils_Exchange_TwentyFourSevenOffice_ProjectService_ProjectService {
            get {
                return ((string)(this["Cyvevia_Utils_Exchange_TwentyFourSevenOffice_ProjectService_ProjectService"]));
            }
        }
    }
}
