#pragma warning disable 1591

namespace Cyvevia.Utils.Exchange.TwentyFourSevenOffice.Authenticate {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void AuthenticateByTokenCompletedEventHandler(object sender, AuthenticateByTokenCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public partial class AuthenticateByTokenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        internal AuthenticateByTokenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AuthenticateSoap", Namespace="http://24sevenoffice.com/webservices")]
    public partial class Authenticate : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Authenticate() {
            this.Url = global::Cyvevia.Utils.Exchange.Properties.Settings.Default.Cyvevia_Utils_Exchange_TwentyFourSevenOffice_Authenticate_Authenticate;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/Login", RequestNamespace="http://24sevenoffice.com/webservices", ResponseNamespace="http://24sevenoffice.com/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Login(Credential credential) {
            object[] results = this.Invoke("Login", new object[] {
                        credential});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/HasSession", RequestNamespace="http://24sevenoffice.com/webservices", ResponseNamespace="http://24sevenoffice.com/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool HasSession() {
            object[] results = this.Invoke("HasSession", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/GetIdentities", RequestNamespace="http://24sevenoffice.com/webservices", ResponseNamespace="http://24sevenoffice.com/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Identity[] GetIdentities() {
            object[] results = this.Invoke("GetIdentities", new object[0]);
            return ((Identity[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/SetIdentityById", RequestNamespace="http://24sevenoffice.com/webservices", ResponseNamespace="http://24sevenoffice.com/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetIdentityById(System.Guid identityId) {
            this.Invoke("SetIdentityById", new object[] {
                        identityId});
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices")]
    public partial class Credential {
        
        /// <remarks/>
        public System.Guid ApplicationId { get; set; }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices")]
    public partial class Identity {
        
        /// <remarks/>
        public System.Guid Id { get; set; }
        
        /// <remarks/>
        public Client Client { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices")]
    public partial class Client {
        
        /// <remarks/>
        public int Id { get; set; }
        
        /// <remarks/>
        public string Name { get; set; }
    }
}

#pragma warning restore 1591
