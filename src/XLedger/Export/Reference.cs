#pragma warning disable 1591

namespace Cyvevia.Utils.Exchange.XLedger.Export {
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetCustomerBalanceSchemaResponse {
        
        [System.ServiceModel.MessageBodyMember(Name="GetCustomerBalanceSchemaResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerBalanceSchemaResponseBody Body;
        
        public GetCustomerBalanceSchemaResponse() {
        }
        
        public GetCustomerBalanceSchemaResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerBalanceSchemaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetCustomerBalanceSchemaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetCustomerBalanceSchemaResult;
        
        public GetCustomerBalanceSchemaResponseBody() {
        }
        
        public GetCustomerBalanceSchemaResponseBody(string GetCustomerBalanceSchemaResult) {
            this.GetCustomerBalanceSchemaResult = GetCustomerBalanceSchemaResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetCustomerBalanceDataRequest {
        
        [System.ServiceModel.MessageBodyMember(Name="GetCustomerBalanceData", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerBalanceDataRequestBody Body;
        
        public GetCustomerBalanceDataRequest() {
        }
        
        public GetCustomerBalanceDataRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerBalanceDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetCustomerTransactionsSchemaResponse {
        
        [System.ServiceModel.MessageBodyMember(Name="GetCustomerTransactionsSchemaResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerTransactionsSchemaResponseBody Body;
        
        public GetCustomerTransactionsSchemaResponse() {
        }
        
        public GetCustomerTransactionsSchemaResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerTransactionsSchemaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetCustomerTransactionsDataRequest {
        
        [System.ServiceModel.MessageBodyMember(Name="GetCustomerTransactionsData", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerTransactionsDataRequestBody Body;
        
        public GetCustomerTransactionsDataRequest() {
        }
        
        public GetCustomerTransactionsDataRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetCustomerTransactionsDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetCustomerTransactionsDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetCustomerTransactionsDataResult;
        
        public GetCustomerTransactionsDataResponseBody() {
        }
        
        public GetCustomerTransactionsDataResponseBody(string GetCustomerTransactionsDataResult) {
            this.GetCustomerTransactionsDataResult = GetCustomerTransactionsDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetDebtCollectionItemsSchemaResponse {
        
        [System.ServiceModel.MessageBodyMember(Name="GetDebtCollectionItemsSchemaResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetDebtCollectionItemsSchemaResponseBody Body;
        
        public GetDebtCollectionItemsSchemaResponse() {
        }
        
        public GetDebtCollectionItemsSchemaResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetDebtCollectionItemsSchemaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetDebtCollectionItemsDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetDebtCollectionItemsDataResult;
        
        public GetDebtCollectionItemsDataResponseBody() {
        }
        
        public GetDebtCollectionItemsDataResponseBody(string GetDebtCollectionItemsDataResult) {
            this.GetDebtCollectionItemsDataResult = GetDebtCollectionItemsDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetDebtPaymentItemsSchemaRequest {
        
        [System.ServiceModel.MessageBodyMember(Name="GetDebtPaymentItemsSchema", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetDebtPaymentItemsSchemaRequestBody Body;
        
        public GetDebtPaymentItemsSchemaRequest() {
        }
        
        public GetDebtPaymentItemsSchemaRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetDebtPaymentItemsSchemaRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetDebtPaymentItemsSchemaResponse {
        
        [System.ServiceModel.MessageBodyMember(Name="GetDebtPaymentItemsSchemaResponse", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetDebtPaymentItemsSchemaResponseBody Body;
        
        public GetDebtPaymentItemsSchemaResponse() {
        }
        
        public GetDebtPaymentItemsSchemaResponse(Cyvevia.Utils.Exchange.XLedger.Export.GetDebtPaymentItemsSchemaResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetDebtPaymentItemsSchemaResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetDebtPaymentItemsSchemaResult;
        
        public GetDebtPaymentItemsSchemaResponseBody() {
        }
        
        public GetDebtPaymentItemsSchemaResponseBody(string GetDebtPaymentItemsSchemaResult) {
            this.GetDebtPaymentItemsSchemaResult = GetDebtPaymentItemsSchemaResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContract(IsWrapped=false)]
    public class GetDebtPaymentItemsDataRequest {
        
        [System.ServiceModel.MessageBodyMember(Name="GetDebtPaymentItemsData", Namespace="http://ws.xledger.net/", Order=0)]
        public Cyvevia.Utils.Exchange.XLedger.Export.GetDebtPaymentItemsDataRequestBody Body;
        
        public GetDebtPaymentItemsDataRequest() {
        }
        
        public GetDebtPaymentItemsDataRequest(Cyvevia.Utils.Exchange.XLedger.Export.GetDebtPaymentItemsDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.xledger.net/")]
    public class GetDebtPaymentItemsDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetDebtPaymentItemsDataResult;
        
        public GetDebtPaymentItemsDataResponseBody() {
        }
        
        public GetDebtPaymentItemsDataResponseBody(string GetDebtPaymentItemsDataResult) {
            this.GetDebtPaymentItemsDataResult = GetDebtPaymentItemsDataResult;
        }
    }
}
#pragma warning restore 1591
