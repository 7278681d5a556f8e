#pragma warning disable 1591

namespace Cyvevia.Utils.Exchange.XLedger.Export {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws.xledger.net/", ConfigurationName="XLedger.Export.ExportSoap")]
    public interface ExportSoap {
        
        // CODEGEN: Generating message contract since element name sUserName from namespace http://ws.xledger.net/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/GetEntitiesData", ReplyAction="*")]
        Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataResponse GetEntitiesData(Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataRequest request);
        
        // CODEGEN: Generating message contract since element name sUserName from namespace http://ws.xledger.net/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/GetObjectsData", ReplyAction="*")]
        Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataResponse GetObjectsData(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataRequest request);
        
        // CODEGEN: Generating message contract since element name sUserName from namespace http://ws.xledger.net/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/GetObjectValuesData", ReplyAction="*")]
        Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataResponse GetObjectValuesData(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataRequest request);
        
        // CODEGEN: Generating message contract since element name sUserName from namespace http://ws.xledger.net/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://ws.xledger.net/GetGeneralLedgerData", ReplyAction="*")]
        Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataResponse GetGeneralLedgerData(Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntitiesDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEntitiesData", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataRequestBody Body;
        
        public GetEntitiesDataRequest() {
        }
        
        public GetEntitiesDataRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetEntitiesDataRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sUserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int iEntityCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sFreeText;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sFilter;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public DataOption eOption;
        
        public GetEntitiesDataRequestBody() {
        }
        
        public GetEntitiesDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, DataOption eOption) {
            this.sUserName = sUserName;
            this.sKey = sKey;
            this.sApplication = sApplication;
            this.iEntityCode = iEntityCode;
            this.sFreeText = sFreeText;
            this.sFilter = sFilter;
            this.eOption = eOption;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetEntitiesDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEntitiesDataResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataResponseBody Body;
        
        public GetEntitiesDataResponse() {
        }
        
        public GetEntitiesDataResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetEntitiesDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetEntitiesDataResult;
        
        public GetEntitiesDataResponseBody() {
        }
        
        public GetEntitiesDataResponseBody(string GetEntitiesDataResult) {
            this.GetEntitiesDataResult = GetEntitiesDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetObjectsDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetObjectsData", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataRequestBody Body;
        
        public GetObjectsDataRequest() {
        }
        
        public GetObjectsDataRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetObjectsDataRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sUserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int iEntityCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sFreeText;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sFilter;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public DataOption eOption;
        
        public GetObjectsDataRequestBody() {
        }
        
        public GetObjectsDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, DataOption eOption) {
            this.sUserName = sUserName;
            this.sKey = sKey;
            this.sApplication = sApplication;
            this.iEntityCode = iEntityCode;
            this.sFreeText = sFreeText;
            this.sFilter = sFilter;
            this.eOption = eOption;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetObjectsDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetObjectsDataResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataResponseBody Body;
        
        public GetObjectsDataResponse() {
        }
        
        public GetObjectsDataResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetObjectsDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetObjectsDataResult;
        
        public GetObjectsDataResponseBody() {
        }
        
        public GetObjectsDataResponseBody(string GetObjectsDataResult) {
            this.GetObjectsDataResult = GetObjectsDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetObjectValuesDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetObjectValuesData", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataRequestBody Body;
        
        public GetObjectValuesDataRequest() {
        }
        
        public GetObjectValuesDataRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetObjectValuesDataRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sUserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int iEntityCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sObjectTypeID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sFreeText;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string sFilter;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public DataOption eOption;
        
        public GetObjectValuesDataRequestBody() {
        }
        
        public GetObjectValuesDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, string sObjectTypeID, string sFreeText, string sFilter, DataOption eOption) {
            this.sUserName = sUserName;
            this.sKey = sKey;
            this.sApplication = sApplication;
            this.iEntityCode = iEntityCode;
            this.sObjectTypeID = sObjectTypeID;
            this.sFreeText = sFreeText;
            this.sFilter = sFilter;
            this.eOption = eOption;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetObjectValuesDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetObjectValuesDataResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataResponseBody Body;
        
        public GetObjectValuesDataResponse() {
        }
        
        public GetObjectValuesDataResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetObjectValuesDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetObjectValuesDataResult;
        
        public GetObjectValuesDataResponseBody() {
        }
        
        public GetObjectValuesDataResponseBody(string GetObjectValuesDataResult) {
            this.GetObjectValuesDataResult = GetObjectValuesDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGeneralLedgerDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGeneralLedgerData", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataRequestBody Body;
        
        public GetGeneralLedgerDataRequest() {
        }
        
        public GetGeneralLedgerDataRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetGeneralLedgerDataRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sUserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int iEntityCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sFreeText;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sFilter;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public DataOption eOption;
        
        public GetGeneralLedgerDataRequestBody() {
        }
        
        public GetGeneralLedgerDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, DataOption eOption) {
            this.sUserName = sUserName;
            this.sKey = sKey;
            this.sApplication = sApplication;
            this.iEntityCode = iEntityCode;
            this.sFreeText = sFreeText;
            this.sFilter = sFilter;
            this.eOption = eOption;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetGeneralLedgerDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetGeneralLedgerDataResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataResponseBody Body;
        
        public GetGeneralLedgerDataResponse() {
        }
        
        public GetGeneralLedgerDataResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public partial class GetGeneralLedgerDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetGeneralLedgerDataResult;
        
        public GetGeneralLedgerDataResponseBody() {
        }
        
        public GetGeneralLedgerDataResponseBody(string GetGeneralLedgerDataResult) {
            this.GetGeneralLedgerDataResult = GetGeneralLedgerDataResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataOption", Namespace="http://ws.xledger.net/")]
    public enum DataOption : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ExportSoapChannel : Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ExportSoapClient : System.ServiceModel.ClientBase<Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap>, Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap {
        
        public ExportSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataResponse Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap.GetEntitiesData(Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataRequest request) {
            return base.Channel.GetEntitiesData(request);
        }
        
        public string GetEntitiesData(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, Cyvevia.Utils.Exchange.XLedger.Export.DataOption eOption) {
            Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataRequest inValue = new Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataRequest();
            inValue.Body = new Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataRequestBody();
            inValue.Body.sUserName = sUserName;
            inValue.Body.sKey = sKey;
            inValue.Body.sApplication = sApplication;
            inValue.Body.iEntityCode = iEntityCode;
            inValue.Body.sFreeText = sFreeText;
            inValue.Body.sFilter = sFilter;
            inValue.Body.eOption = eOption;
            Cyvevia.Utils.Exchange.XLedger.Export.GetEntitiesDataResponse retVal = ((Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap)(this)).GetEntitiesData(inValue);
            return retVal.Body.GetEntitiesDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataResponse Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap.GetObjectsData(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataRequest request) {
            return base.Channel.GetObjectsData(request);
        }
        
        public string GetObjectsData(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, Cyvevia.Utils.Exchange.XLedger.Export.DataOption eOption) {
            Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataRequest inValue = new Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataRequest();
            inValue.Body = new Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataRequestBody();
            inValue.Body.sUserName = sUserName;
            inValue.Body.sKey = sKey;
            inValue.Body.sApplication = sApplication;
            inValue.Body.iEntityCode = iEntityCode;
            inValue.Body.sFreeText = sFreeText;
            inValue.Body.sFilter = sFilter;
            inValue.Body.eOption = eOption;
            Cyvevia.Utils.Exchange.XLedger.Export.GetObjectsDataResponse retVal = ((Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap)(this)).GetObjectsData(inValue);
            return retVal.Body.GetObjectsDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataResponse Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap.GetObjectValuesData(Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataRequest request) {
            return base.Channel.GetObjectValuesData(request);
        }
        
        public string GetObjectValuesData(string sUserName, string sKey, string sApplication, int iEntityCode, string sObjectTypeID, string sFreeText, string sFilter, Cyvevia.Utils.Exchange.XLedger.Export.DataOption eOption) {
            Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataRequest inValue = new Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataRequest();
            inValue.Body = new Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataRequestBody();
            inValue.Body.sUserName = sUserName;
            inValue.Body.sKey = sKey;
            inValue.Body.sApplication = sApplication;
            inValue.Body.iEntityCode = iEntityCode;
            inValue.Body.sObjectTypeID = sObjectTypeID;
            inValue.Body.sFreeText = sFreeText;
            inValue.Body.sFilter = sFilter;
            inValue.Body.eOption = eOption;
            Cyvevia.Utils.Exchange.XLedger.Export.GetObjectValuesDataResponse retVal = ((Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap)(this)).GetObjectValuesData(inValue);
            return retVal.Body.GetObjectValuesDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataResponse Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap.GetGeneralLedgerData(Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataRequest request) {
            return base.Channel.GetGeneralLedgerData(request);
        }
        
        public string GetGeneralLedgerData(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, Cyvevia.Utils.Exchange.XLedger.Export.DataOption eOption) {
            Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataRequest inValue = new Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataRequest();
            inValue.Body = new Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataRequestBody();
            inValue.Body.sUserName = sUserName;
            inValue.Body.sKey = sKey;
            inValue.Body.sApplication = sApplication;
            inValue.Body.iEntityCode = iEntityCode;
            inValue.Body.sFreeText = sFreeText;
            inValue.Body.sFilter = sFilter;
            inValue.Body.eOption = eOption;
            Cyvevia.Utils.Exchange.XLedger.Export.GetGeneralLedgerDataResponse retVal = ((Cyvevia.Utils.Exchange.XLedger.Export.ExportSoap)(this)).GetGeneralLedgerData(inValue);
            return retVal.Body.GetGeneralLedgerDataResult;
        }
    }
}

#pragma warning restore 1591
