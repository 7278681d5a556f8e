namespace Cyvevia.Utils.Exchange.XLedger.Authentication {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AuthenticationSoapClient : System.ServiceModel.ClientBase<Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap>, Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap {
        
        public AuthenticationSoapClient() {
        }
        
        public AuthenticationSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AuthenticationSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AuthenticationSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyResponse Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap.LogonKey(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyRequest request) {
            return base.Channel.LogonKey(request);
        }
        
        public string LogonKey(string sLogonID, string sPassword, string sApplication) {
            Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyRequest inValue = new Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyRequest();
            inValue.Body = new Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyRequestBody();
            inValue.Body.sLogonID = sLogonID;
            inValue.Body.sPassword = sPassword;
            inValue.Body.sApplication = sApplication;
            Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyResponse retVal = ((Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap)(this)).LogonKey(inValue);
            return retVal.Body.LogonKeyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketResponse Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap.LogonTicket(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketRequest request) {
            return base.Channel.LogonTicket(request);
        }
        
        public string LogonTicket(string sLogonID, string sKey, string sApplication) {
            Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketRequest inValue = new Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketRequest();
            inValue.Body = new Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketRequestBody();
            inValue.Body.sLogonID = sLogonID;
            inValue.Body.sKey = sKey;
            inValue.Body.sApplication = sApplication;
            Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketResponse retVal = ((Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap)(this)).LogonTicket(inValue);
            return retVal.Body.LogonTicketResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessResponse Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap.LogonRoleAccess(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessRequest request) {
            return base.Channel.LogonRoleAccess(request);
        }
        
        public bool LogonRoleAccess(string sLogonID, string sKey, long lRoleID, string sApplication) {
            Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessRequest inValue = new Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessRequest();
            inValue.Body = new Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessRequestBody();
            inValue.Body.sLogonID = sLogonID;
            inValue.Body.sKey = sKey;
            inValue.Body.lRoleID = lRoleID;
            inValue.Body.sApplication = sApplication;
            Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessResponse retVal = ((Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap)(this)).LogonRoleAccess(inValue);
            return retVal.Body.LogonRoleAccessResult;
        }
    }
}
