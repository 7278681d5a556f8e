#pragma warning disable 1591

namespace Cyvevia.Utils.Exchange.XLedger.Authentication {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.xledger.net/", ConfigurationName="XLedger.Authentication.AuthenticationSoap")]
    public interface AuthenticationSoap {
        
        // CODEGEN: Generating message contract since element name sLogonID from namespace http://ws.xledger.net/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/LogonKey", ReplyAction="*")]
        Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyResponse LogonKey(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyRequest request);
        
        // CODEGEN: Generating message contract since element name sLogonID from namespace http://ws.xledger.net/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/LogonTicket", ReplyAction="*")]
        Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketResponse LogonTicket(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketRequest request);
        
        // CODEGEN: Generating message contract since element name sLogonID from namespace http://ws.xledger.net/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/LogonRoleAccess", ReplyAction="*")]
        Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessResponse LogonRoleAccess(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonKeyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonKey", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyRequestBody Body;
        
        public LogonKeyRequest() {
        }
        
        public LogonKeyRequest(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonKeyRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sLogonID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sPassword;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        public LogonKeyRequestBody() {
        }
        
        public LogonKeyRequestBody(string sLogonID, string sPassword, string sApplication) {
            this.sLogonID = sLogonID;
            this.sPassword = sPassword;
            this.sApplication = sApplication;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonKeyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonKeyResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyResponseBody Body;
        
        public LogonKeyResponse() {
        }
        
        public LogonKeyResponse(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonKeyResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonKeyResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LogonKeyResult;
        
        public LogonKeyResponseBody() {
        }
        
        public LogonKeyResponseBody(string LogonKeyResult) {
            this.LogonKeyResult = LogonKeyResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonTicketRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonTicket", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketRequestBody Body;
        
        public LogonTicketRequest() {
        }
        
        public LogonTicketRequest(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonTicketRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sLogonID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        public LogonTicketRequestBody() {
        }
        
        public LogonTicketRequestBody(string sLogonID, string sKey, string sApplication) {
            this.sLogonID = sLogonID;
            this.sKey = sKey;
            this.sApplication = sApplication;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonTicketResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonTicketResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketResponseBody Body;
        
        public LogonTicketResponse() {
        }
        
        public LogonTicketResponse(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonTicketResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonTicketResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string LogonTicketResult;
        
        public LogonTicketResponseBody() {
        }
        
        public LogonTicketResponseBody(string LogonTicketResult) {
            this.LogonTicketResult = LogonTicketResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonRoleAccessRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonRoleAccess", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessRequestBody Body;
        
        public LogonRoleAccessRequest() {
        }
        
        public LogonRoleAccessRequest(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonRoleAccessRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sLogonID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long lRoleID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string sApplication;
        
        public LogonRoleAccessRequestBody() {
        }
        
        public LogonRoleAccessRequestBody(string sLogonID, string sKey, long lRoleID, string sApplication) {
            this.sLogonID = sLogonID;
            this.sKey = sKey;
            this.lRoleID = lRoleID;
            this.sApplication = sApplication;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class LogonRoleAccessResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogonRoleAccessResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessResponseBody Body;
        
        public LogonRoleAccessResponse() {
        }
        
        public LogonRoleAccessResponse(Cyvevia.Utils.Exchange.XLedger.Authentication.LogonRoleAccessResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class LogonRoleAccessResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool LogonRoleAccessResult;
        
        public LogonRoleAccessResponseBody() {
        }
        
        public LogonRoleAccessResponseBody(bool LogonRoleAccessResult) {
            this.LogonRoleAccessResult = LogonRoleAccessResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AuthenticationSoapChannel : Cyvevia.Utils.Exchange.XLedger.Authentication.AuthenticationSoap, System.ServiceModel.IClientChannel {
    }
}

#pragma warning restore 1591
