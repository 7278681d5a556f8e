namespace Cyvevia.Utils.Exchange.XLedger.Export {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetProjectSummaryDataResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetProjectSummaryDataResult;
        
        public GetProjectSummaryDataResponseBody() {
        }
        
        public GetProjectSummaryDataResponseBody(string GetProjectSummaryDataResult) {
            this.GetProjectSummaryDataResult = GetProjectSummaryDataResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetSalesOrdersSchemaResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetSalesOrdersSchemaResult;
        
        public GetSalesOrdersSchemaResponseBody() {
        }
        
        public GetSalesOrdersSchemaResponseBody(string GetSalesOrdersSchemaResult) {
            this.GetSalesOrdersSchemaResult = GetSalesOrdersSchemaResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSalesOrdersDataRequest {
        
        [MessageBodyMemberAttribute(Name="GetSalesOrdersData", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSalesOrdersDataRequestBody Body;
        
        public GetSalesOrdersDataRequest() {
        }
        
        public GetSalesOrdersDataRequest(GetSalesOrdersDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetSalesOrdersDataRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sUserName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        [DataMemberAttribute(Order=3)]
        public int iEntityCode;
        
        [DataMemberAttribute(Order=4)]
        public long lOrderNoFrom;
        
        [DataMemberAttribute(Order=5)]
        public long lOrderNoTo;
        
        [DataMemberAttribute(Order=6)]
        public long lInvoiceNoFrom;
        
        [DataMemberAttribute(Order=7)]
        public long lInvoiceNoTo;
        
        [DataMemberAttribute(Order=8)]
        public System.DateTime dInvoceDateFrom;
        
        [DataMemberAttribute(Order=9)]
        public System.DateTime dInvoceDateTo;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string sExtSysOrderNo;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string sFreeText;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string sFilter;
        
        [DataMemberAttribute(Order=13)]
        public DataOption eOption;
        
        public GetSalesOrdersDataRequestBody() {
        }
        
        public GetSalesOrdersDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, long lOrderNoFrom, long lOrderNoTo, long lInvoiceNoFrom, long lInvoiceNoTo, System.DateTime dInvoceDateFrom, System.DateTime dInvoceDateTo, string sExtSysOrderNo, string sFreeText, string sFilter, DataOption eOption) {
            this.sUserName = sUserName;
            this.sKey = sKey;
            this.sApplication = sApplication;
            this.iEntityCode = iEntityCode;
            this.lOrderNoFrom = lOrderNoFrom;
            this.lOrderNoTo = lOrderNoTo;
            this.lInvoiceNoFrom = lInvoiceNoFrom;
            this.lInvoiceNoTo = lInvoiceNoTo;
            this.dInvoceDateFrom = dInvoceDateFrom;
            this.dInvoceDateTo = dInvoceDateTo;
            this.sExtSysOrderNo = sExtSysOrderNo;
            this.sFreeText = sFreeText;
            this.sFilter = sFilter;
            this.eOption = eOption;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetSalesOrdersDataResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetSalesOrdersDataResult;
        
        public GetSalesOrdersDataResponseBody() {
        }
        
        public GetSalesOrdersDataResponseBody(string GetSalesOrdersDataResult) {
            this.GetSalesOrdersDataResult = GetSalesOrdersDataResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSalesOrdersSimpleSchemaRequest {
        
        [MessageBodyMemberAttribute(Name="GetSalesOrdersSimpleSchema", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSalesOrdersSimpleSchemaRequestBody Body;
        
        public GetSalesOrdersSimpleSchemaRequest() {
        }
        
        public GetSalesOrdersSimpleSchemaRequest(GetSalesOrdersSimpleSchemaRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSalesOrdersSimpleSchemaResponse {
        
        [MessageBodyMemberAttribute(Name="GetSalesOrdersSimpleSchemaResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSalesOrdersSimpleSchemaResponseBody Body;
        
        public GetSalesOrdersSimpleSchemaResponse() {
        }
        
        public GetSalesOrdersSimpleSchemaResponse(GetSalesOrdersSimpleSchemaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetSalesOrdersSimpleDataRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string sUserName;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string sKey;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sApplication;
        
        [DataMemberAttribute(Order=3)]
        public int iEntityCode;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string sFreeText;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string sFilter;
        
        [DataMemberAttribute(Order=6)]
        public DataOption eOption;
        
        public GetSalesOrdersSimpleDataRequestBody() {
        }
        
        public GetSalesOrdersSimpleDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, string sFreeText, string sFilter, DataOption eOption) {
            this.sUserName = sUserName;
            this.sKey = sKey;
            this.sApplication = sApplication;
            this.iEntityCode = iEntityCode;
            this.sFreeText = sFreeText;
            this.sFilter = sFilter;
            this.eOption = eOption;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetSalesOrdersSimpleDataResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetSalesOrdersSimpleDataResult;
        
        public GetSalesOrdersSimpleDataResponseBody() {
        }
        
        public GetSalesOrdersSimpleDataResponseBody(string GetSalesOrdersSimpleDataResult) {
            this.GetSalesOrdersSimpleDataResult = GetSalesOrdersSimpleDataResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSalesOrderDetailsSchemaResponse {
        
        [MessageBodyMemberAttribute(Name="GetSalesOrderDetailsSchemaResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSalesOrderDetailsSchemaResponseBody Body;
        
        public GetSalesOrderDetailsSchemaResponse() {
        }
        
        public GetSalesOrderDetailsSchemaResponse(GetSalesOrderDetailsSchemaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSalesOrderDetailsDataRequest {
        
        [MessageBodyMemberAttribute(Name="GetSalesOrderDetailsData", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSalesOrderDetailsDataRequestBody Body;
        
        public GetSalesOrderDetailsDataRequest() {
        }
        
        public GetSalesOrderDetailsDataRequest(GetSalesOrderDetailsDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetSalesOrderDetailsDataResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetSalesOrderDetailsDataResult;
        
        public GetSalesOrderDetailsDataResponseBody() {
        }
        
        public GetSalesOrderDetailsDataResponseBody(string GetSalesOrderDetailsDataResult) {
            this.GetSalesOrderDetailsDataResult = GetSalesOrderDetailsDataResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSalesOrderDetailsDataResponse {
        
        [MessageBodyMemberAttribute(Name="GetSalesOrderDetailsDataResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSalesOrderDetailsDataResponseBody Body;
        
        public GetSalesOrderDetailsDataResponse() {
        }
        
        public GetSalesOrderDetailsDataResponse(GetSalesOrderDetailsDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSuppliersSchemaRequest {
        
        [MessageBodyMemberAttribute(Name="GetSuppliersSchema", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSuppliersSchemaRequestBody Body;
        
        public GetSuppliersSchemaRequest() {
        }
        
        public GetSuppliersSchemaRequest(GetSuppliersSchemaRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSuppliersSchemaResponse {
        
        [MessageBodyMemberAttribute(Name="GetSuppliersSchemaResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSuppliersSchemaResponseBody Body;
        
        public GetSuppliersSchemaResponse() {
        }
        
        public GetSuppliersSchemaResponse(GetSuppliersSchemaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetSuppliersDataRequest {
        
        [MessageBodyMemberAttribute(Name="GetSuppliersData", Namespace="http://ws.xledger.net/", Order=0)]
        public GetSuppliersDataRequestBody Body;
        
        public GetSuppliersDataRequest() {
        }
        
        public GetSuppliersDataRequest(GetSuppliersDataRequestBody Body) {
            this.Body = Body;
        }
    }
}
