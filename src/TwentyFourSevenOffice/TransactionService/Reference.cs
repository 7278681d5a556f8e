namespace Cyvevia.Utils.Exchange.TwentyFourSevenOffice.TransactionService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public partial class TransactionSearchParameters {
        
        private DateSearchParameters dateSearchParametersField;
        
        private System.Nullable<bool> showOpenEntriesField;

        private bool showOpenEntriesFieldSpecified;

        private int linkIdField;
        
        private System.DateTime dateStartField;
        
        private System.DateTime dateEndField;
        
        private int projectIdField;
        
        private int customerIdField;
        
        private int departmentIdField;
        
        private short accountNoStartField;
        
        private short accountNoEndField;
        
        private int transactionNoStartField;
        
        private int transactionNoEndField;
        
        private int transactionTypeIdField;
        
        private System.Nullable<TransactionSystemType> systemTypeField;
        
        private System.DateTime registeredAfterField;
        
        private System.Nullable<bool> hasInvoiceIdField;

        private string invoiceNoField;
        
        private System.Nullable<short> vatCodeField;

        private bool vatCodeFieldSpecified;

        public TransactionSearchParameters() {
            this.dateSearchParametersField = DateSearchParameters.EntryDate;
            this.linkIdField = int.MinValue;
            this.dateStartField = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
            this.dateEndField = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
            this.projectIdField = int.MinValue;
            this.customerIdField = int.MinValue;
            this.departmentIdField = int.MinValue;
            this.accountNoStartField = ((short)(-32768));
            this.accountNoEndField = ((short)(-32768));
            this.transactionNoStartField = int.MinValue;
            this.transactionNoEndField = int.MinValue;
            this.transactionTypeIdField = int.MinValue;
            this.registeredAfterField = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
            this.invoiceNoField = "";
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(DateSearchParameters.EntryDate)]
        public DateSearchParameters DateSearchParameters {
            get {
                return this.dateSearchParametersField;
            }
            set {
                this.dateSearchParametersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> ShowOpenEntries {
            get {
                return this.showOpenEntriesField;
            }
            set {
                this.showOpenEntriesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowOpenEntriesSpecified {
            get {
                return this.showOpenEntriesFieldSpecified;
            }
            set {
                this.showOpenEntriesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(-2147483648)]
        public int LinkId {
            get {
                return this.linkIdField;
            }
            set {
                this.linkIdField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(typeof(System.DateTime), "0001-01-01T00:00:00")]
        public System.DateTime DateStart {
            get {
                return this.dateStartField;
            }
            set {
                this.dateStartField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(typeof(System.DateTime), "0001-01-01T00:00:00")]
        public System.DateTime DateEnd {
            get {
                return this.dateEndField;
            }
            set {
                this.dateEndField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(-2147483648)]
        public int ProjectId {
            get {
                return this.projectIdField;
            }
            set {
                this.projectIdField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(-2147483648)]
        public int CustomerId {
            get {
                return this.customerIdField;
            }
            set {
                this.customerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(-2147483648)]
        public int DepartmentId {
            get {
                return this.departmentIdField;
            }
            set {
                this.departmentIdField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(typeof(short), "-32768")]
        public short AccountNoStart {
            get {
                return this.accountNoStartField;
            }
            set {
                this.accountNoStartField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(typeof(short), "-32768")]
        public short AccountNoEnd {
            get {
                return this.accountNoEndField;
            }
            set {
                this.accountNoEndField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(-2147483648)]
        public int TransactionNoStart {
            get {
                return this.transactionNoStartField;
            }
            set {
                this.transactionNoStartField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(-2147483648)]
        public int TransactionNoEnd {
            get {
                return this.transactionNoEndField;
            }
            set {
                this.transactionNoEndField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(-2147483648)]
        public int TransactionTypeId {
            get {
                return this.transactionTypeIdField;
            }
            set {
                this.transactionTypeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<TransactionSystemType> SystemType {
            get {
                return this.systemTypeField;
            }
            set {
                this.systemTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(typeof(System.DateTime), "0001-01-01T00:00:00")]
        public System.DateTime RegisteredAfter {
            get {
                return this.registeredAfterField;
            }
            set {
                this.registeredAfterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> HasInvoiceId {
            get {
                return this.hasInvoiceIdField;
            }
            set {
                this.hasInvoiceIdField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string InvoiceNo {
            get {
                return this.invoiceNoField;
            }
            set {
                this.invoiceNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> VatCode {
            get {
                return this.vatCodeField;
            }
            set {
                this.vatCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VatCodeSpecified {
            get {
                return this.vatCodeFieldSpecified;
            }
            set {
                this.vatCodeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTransactionTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetTransactionTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TransactionType[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TransactionType[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserDefinedDimensionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetUserDefinedDimensionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Dimension[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Dimension[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUserDefinedDimensionValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetUserDefinedDimensionValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Dimension[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Dimension[])(this.results[0]));
            }
        }
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTransactionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetTransactionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Transaction[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Transaction[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAggregatedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetAggregatedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public AggregatedData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AggregatedData[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3190.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TransactionServiceSoap", Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public partial class TransactionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public TransactionService() {
            this.Url = global::Cyvevia.Utils.Exchange.Properties.Settings.Default.Cyvevia_Utils_Exchange_TwentyFourSevenOffice_TransactionService_TransactionService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/economy/accounting/GetTransactions", RequestNamespace="http://24sevenoffice.com/webservices/economy/accounting/", ResponseNamespace="http://24sevenoffice.com/webservices/economy/accounting/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Transaction[] GetTransactions(TransactionSearchParameters searchParams) {
            object[] results = this.Invoke("GetTransactions", new object[] {
                        searchParams});
            return ((Transaction[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/economy/accounting/GetUserDefinedDimensions", RequestNamespace="http://24sevenoffice.com/webservices/economy/accounting/", ResponseNamespace="http://24sevenoffice.com/webservices/economy/accounting/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Dimension[] GetUserDefinedDimensions() {
            object[] results = this.Invoke("GetUserDefinedDimensions", new object[0]);
            return ((Dimension[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://24sevenoffice.com/webservices/economy/accounting/GetUserDefinedDimensionValues", RequestNamespace="http://24sevenoffice.com/webservices/economy/accounting/", ResponseNamespace="http://24sevenoffice.com/webservices/economy/accounting/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Dimension[] GetUserDefinedDimensionValues(int typeId) {
            object[] results = this.Invoke("GetUserDefinedDimensionValues", new object[] {
                        typeId});
            return ((Dimension[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public partial class Transaction {
        
        /// <remarks/>
        public int SequenceNo { get; set; }
        
        /// <remarks/>
        public System.DateTime Date { get; set; }
        
        /// <remarks/>
        public int Period { get; set; }
        
        /// <remarks/>
        public int AccountNo { get; set; }
        
        /// <remarks/>
        public decimal Amount { get; set; }
        
        /// <remarks/>
        public string Comment { get; set; }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Dimension[] Dimensions { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public partial class Dimension {
        
        /// <remarks/>
        public int TypeId { get; set; }
        
        /// <remarks/>
        public string Value { get; set; }
        
        /// <remarks/>
        public string Name { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public enum DateSearchParameters {
        
        /// <remarks/>
        EntryDate,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public enum TransactionSystemType {
        
        /// <remarks/>
        Manual,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public partial class TransactionType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://24sevenoffice.com/webservices/economy/accounting/")]
    public partial class AggregatedData {
    }
}
