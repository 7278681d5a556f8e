#pragma warning disable 1591

namespace Cyvevia.Utils.Exchange.TwentyFourSevenOffice.BalanceService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BalanceServiceSoap", Namespace="http://24sevenoffice.com/webservices/economy/accountV004/")]
    public partial class BalanceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Authentication AuthenticationValue { get; set; }
        
        /// <remarks/>
        public BalanceService() {
            this.Url = global::Cyvevia.Utils.Exchange.Properties.Settings.Default.Cyvevia_Utils_Exchange_TwentyFourSevenOffice_BalanceService_BalanceService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/economy/accountV004/GetFiscalYears", RequestNamespace="http://24sevenoffice.com/webservices/economy/accountV004/", ResponseNamespace="http://24sevenoffice.com/webservices/economy/accountV004/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public FiscalYear[] GetFiscalYears(long clientId) {
            object[] results = this.Invoke("GetFiscalYears", new object[] {
                        clientId});
            return ((FiscalYear[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/economy/accountV004/GetAccounts", RequestNamespace="http://24sevenoffice.com/webservices/economy/accountV004/", ResponseNamespace="http://24sevenoffice.com/webservices/economy/accountV004/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Account[] GetAccounts(long clientId) {
            object[] results = this.Invoke("GetAccounts", new object[] {
                        clientId});
            return ((Account[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/economy/accountV004/GetBalances", RequestNamespace="http://24sevenoffice.com/webservices/economy/accountV004/", ResponseNamespace="http://24sevenoffice.com/webservices/economy/accountV004/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Balance[] GetBalances(BalanceParameters parameters) {
            object[] results = this.Invoke("GetBalances", new object[] {
                        parameters});
            return ((Balance[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accountV004/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accountV004/", IsNullable=false)]
    public partial class Authentication : System.Web.Services.Protocols.SoapHeader {
        
        /// <remarks/>
        public string Username { get; set; }
        
        /// <remarks/>
        public string Password { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accountV004/")]
    public partial class FiscalYear {
        
        /// <remarks/>
        public System.DateTime Start { get; set; }
        
        /// <remarks/>
        public System.DateTime End { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accountV004/")]
    public partial class Account {
        
        /// <remarks/>
        public int Number { get; set; }
        
        /// <remarks/>
        public string Name { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accountV004/")]
    public partial class BalanceParameters {
        
        /// <remarks/>
        public long ClientId { get; set; }
        
        /// <remarks/>
        public System.DateTime Date { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accountV004/")]
    public partial class Balance {
        
        /// <remarks/>
        public int AccountNumber { get; set; }
        
        /// <remarks/>
        public decimal Amount { get; set; }
    }
}

#pragma warning restore 1591
