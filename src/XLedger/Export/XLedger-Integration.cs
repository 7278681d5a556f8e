using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Cyvevia.Utils.Exchange.XLedger.Export
{
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersDataRequest
	{
		[MessageBodyMember(Name = "GetWorkOrdersData", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetWorkOrdersDataRequestBody Body;
		
		public GetWorkOrdersDataRequest()
		{
		}
		
		public GetWorkOrdersDataRequest(GetWorkOrdersDataRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersDataRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string sUserName;
		
		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string sKey;
		
		[DataMember(EmitDefaultValue = false, Order = 2)]
		public string sApplication;
		
		[DataMember(Order = 3)]
		public int iEntityCode;
		
		[DataMember(Order = 4)]
		public DateTime dDate;
		
		[DataMember(EmitDefaultValue = false, Order = 5)]
		public string sFreeText;
		
		[DataMember(EmitDefaultValue = false, Order = 6)]
		public string sFilter;
		
		[DataMember(Order = 7)]
		public DataOption eOption;
		
		public GetWorkOrdersDataRequestBody()
		{
		}
		
		public GetWorkOrdersDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, DateTime dDate, string sFreeText, string sFilter, DataOption eOption)
		{
			this.sUserName = sUserName;
			this.sKey = sKey;
			this.sApplication = sApplication;
			this.iEntityCode = iEntityCode;
			this.dDate = dDate;
			this.sFreeText = sFreeText;
			this.sFilter = sFilter;
			this.eOption = eOption;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersDataResponse
	{
		[MessageBodyMember(Name = "GetWorkOrdersDataResponse", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetWorkOrdersDataResponseBody Body;
		
		public GetWorkOrdersDataResponse()
		{
		}
		
		public GetWorkOrdersDataResponse(GetWorkOrdersDataResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersDataResponseBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string GetWorkOrdersDataResult;
		
		public GetWorkOrdersDataResponseBody()
		{
		}
		
		public GetWorkOrdersDataResponseBody(string GetWorkOrdersDataResult)
		{
			this.GetWorkOrdersDataResult = GetWorkOrdersDataResult;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersSchemaRequest
	{
		[MessageBodyMember(Name = "GetWorkOrdersSchema", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetWorkOrdersSchemaRequestBody Body;
		
		public GetWorkOrdersSchemaRequest()
		{
		}
		
		public GetWorkOrdersSchemaRequest(GetWorkOrdersSchemaRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersSchemaRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string sUserName;
		
		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string sKey;
		
		[DataMember(EmitDefaultValue = false, Order = 2)]
		public string sApplication;
		
		[DataMember(Order = 3)]
		public int iEntityCode;
		
		public GetWorkOrdersSchemaRequestBody()
		{
		}
		
		public GetWorkOrdersSchemaRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode)
		{
			this.sUserName = sUserName;
			this.sKey = sKey;
			this.sApplication = sApplication;
			this.iEntityCode = iEntityCode;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersSchemaResponse
	{
		[MessageBodyMember(Name = "GetWorkOrdersSchemaResponse", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetWorkOrdersSchemaResponseBody Body;
		
		public GetWorkOrdersSchemaResponse()
		{
		}
		
		public GetWorkOrdersSchemaResponse(GetWorkOrdersSchemaResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetWorkOrdersSchemaResponseBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string GetWorkOrdersSchemaResult;
		
		public GetWorkOrdersSchemaResponseBody()
		{
		}
		
		public GetWorkOrdersSchemaResponseBody(string GetWorkOrdersSchemaResult)
		{
			this.GetWorkOrdersSchemaResult = GetWorkOrdersSchemaResult;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTimesheetSummaryDataRequest
	{
		[MessageBodyMember(Name = "GetTimesheetSummaryData", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetTimesheetSummaryDataRequestBody Body;
		
		public GetTimesheetSummaryDataRequest()
		{
		}
		
		public GetTimesheetSummaryDataRequest(GetTimesheetSummaryDataRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTimesheetSummaryDataRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string sUserName;
		
		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string sKey;
		
		[DataMember(EmitDefaultValue = false, Order = 2)]
		public string sApplication;
		
		[DataMember(Order = 3)]
		public int iEntityCode;
		
		[DataMember(Order = 4)]
		public long lPMProjectFilter;
		
		[DataMember(Order = 5)]
		public long lPMFieldFlag;
		
		[DataMember(Order = 6)]
		public DateTime dDateFrom;
		
		[DataMember(Order = 7)]
		public DateTime dDateTo;
		
		[DataMember(Order = 8)]
		public bool bShowEmployeeManager;
		
		[DataMember(Order = 9)]
		public bool bShowEmployee;
		
		[DataMember(Order = 10)]
		public bool bShowProjectGroup;
		
		[DataMember(Order = 11)]
		public bool bShowProjectManager;
		
		[DataMember(Order = 12)]
		public bool bShowProject;
		
		[DataMember(Order = 13)]
		public bool bShowSubledger;
		
		[DataMember(Order = 14)]
		public bool bShowAssignment;
		
		[DataMember(Order = 15)]
		public bool bShowActivity;
		
		[DataMember(Order = 16)]
		public bool bShowObject;
		
		[DataMember(Order = 17)]
		public bool bShowObjectValue;
		
		[DataMember(Order = 18)]
		public bool bShowTimeType;
		
		[DataMember(Order = 19)]
		public bool bShowGLObject1;
		
		[DataMember(Order = 20)]
		public bool bShowGLObject2;
		
		[DataMember(Order = 21)]
		public bool bShowXGL;
		
		[DataMember(Order = 22)]
		public bool bShowHours;
		
		[DataMember(EmitDefaultValue = false, Order = 23)]
		public string sFreeText;
		
		[DataMember(EmitDefaultValue = false, Order = 24)]
		public string sFilter;
		
		[DataMember(Order = 25)]
		public DataOption eOption;
		public GetTimesheetSummaryDataRequestBody()
		{
		}
		
		public GetTimesheetSummaryDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, long lPMProjectFilter, long lPMFieldFlag, DateTime dDateFrom, DateTime dDateTo, bool bShowEmployeeManager, bool bShowEmployee, bool bShowProjectGroup, bool bShowProjectManager, bool bShowProject, bool bShowSubledger, bool bShowAssignment, bool bShowActivity, bool bShowObject, bool bShowObjectValue, bool bShowTimeType, bool bShowGLObject1, bool bShowGLObject2, bool bShowXGL, bool bShowHours, string sFreeText, string sFilter, DataOption eOption)
		{
			this.sUserName = sUserName;
			this.sKey = sKey;
			this.sApplication = sApplication;
			this.iEntityCode = iEntityCode;
			this.lPMProjectFilter = lPMProjectFilter;
			this.lPMFieldFlag = lPMFieldFlag;
			this.dDateFrom = dDateFrom;
			this.dDateTo = dDateTo;
			this.bShowEmployeeManager = bShowEmployeeManager;
			this.bShowEmployee = bShowEmployee;
			this.bShowProjectGroup = bShowProjectGroup;
			this.bShowProjectManager = bShowProjectManager;
			this.bShowProject = bShowProject;
			this.bShowSubledger = bShowSubledger;
			this.bShowAssignment = bShowAssignment;
			this.bShowActivity = bShowActivity;
			this.bShowObject = bShowObject;
			this.bShowObjectValue = bShowObjectValue;
			this.bShowTimeType = bShowTimeType;
			this.bShowGLObject1 = bShowGLObject1;
			this.bShowGLObject2 = bShowGLObject2;
			this.bShowXGL = bShowXGL;
			this.bShowHours = bShowHours;
			this.sFreeText = sFreeText;
			this.sFilter = sFilter;
			this.eOption = eOption;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTimesheetSummaryDataResponse
	{
		[MessageBodyMember(Name = "GetTimesheetSummaryDataResponse", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetTimesheetSummaryDataResponseBody Body;
		
		public GetTimesheetSummaryDataResponse()
		{
		}
		
		public GetTimesheetSummaryDataResponse(GetTimesheetSummaryDataResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTimesheetSummaryDataResponseBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string GetTimesheetSummaryDataResult;
		
		public GetTimesheetSummaryDataResponseBody()
		{
		}
		
		public GetTimesheetSummaryDataResponseBody(string GetTimesheetSummaryDataResult)
		{
			this.GetTimesheetSummaryDataResult = GetTimesheetSummaryDataResult;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetBankDisposalSchemaRequest
	{
		[MessageBodyMember(Name = "GetBankDisposalSchema", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetBankDisposalSchemaRequestBody Body;
		
		public GetBankDisposalSchemaRequest()
		{
		}
		
		public GetBankDisposalSchemaRequest(GetBankDisposalSchemaRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetXCubeSchemaResponse
	{
		[MessageBodyMember(Name = "GetXCubeSchemaResponse", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetXCubeSchemaResponseBody Body;
		
		public GetXCubeSchemaResponse()
		{
		}
		
		public GetXCubeSchemaResponse(GetXCubeSchemaResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetXCubeDataRequest
	{
		[MessageBodyMember(Name = "GetXCubeData", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetXCubeDataRequestBody Body;
		
		public GetXCubeDataRequest()
		{
		}
		
		public GetXCubeDataRequest(GetXCubeDataRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetXCubeDataRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string sUserName;
		
		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string sKey;
		
		[DataMember(EmitDefaultValue = false, Order = 2)]
		public string sApplication;
		
		[DataMember(Order = 3)]
		public int iEntityCode;
		
		[DataMember(EmitDefaultValue = false, Order = 4)]
		public string sTemplate;
		
		[DataMember(EmitDefaultValue = false, Order = 5)]
		public string sPeriodFrom;
		
		[DataMember(EmitDefaultValue = false, Order = 6)]
		public string sPeriodTo;
		
		[DataMember(EmitDefaultValue = false, Order = 7)]
		public string sFilter;
		
		public GetXCubeDataRequestBody()
		{
		}
		
		public GetXCubeDataRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode, string sTemplate, string sPeriodFrom, string sPeriodTo, string sFilter)
		{
			this.sUserName = sUserName;
			this.sKey = sKey;
			this.sApplication = sApplication;
			this.iEntityCode = iEntityCode;
			this.sTemplate = sTemplate;
			this.sPeriodFrom = sPeriodFrom;
			this.sPeriodTo = sPeriodTo;
			this.sFilter = sFilter;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetXCubeDataResponse
	{
		[MessageBodyMember(Name = "GetXCubeDataResponse", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetXCubeDataResponseBody Body;
		
		public GetXCubeDataResponse()
		{
		}
		
		public GetXCubeDataResponse(GetXCubeDataResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTaskSummarySchemaRequest
	{
		[MessageBodyMember(Name = "GetTaskSummarySchema", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetTaskSummarySchemaRequestBody Body;
		
		public GetTaskSummarySchemaRequest()
		{
		}
		
		public GetTaskSummarySchemaRequest(GetTaskSummarySchemaRequestBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTaskSummarySchemaRequestBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string sUserName;
		
		[DataMember(EmitDefaultValue = false, Order = 1)]
		public string sKey;
		
		[DataMember(EmitDefaultValue = false, Order = 2)]
		public string sApplication;
		
		[DataMember(Order = 3)]
		public int iEntityCode;
		
		public GetTaskSummarySchemaRequestBody()
		{
		}
		
		public GetTaskSummarySchemaRequestBody(string sUserName, string sKey, string sApplication, int iEntityCode)
		{
			this.sUserName = sUserName;
			this.sKey = sKey;
			this.sApplication = sApplication;
			this.iEntityCode = iEntityCode;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTaskSummarySchemaResponse
	{
		[MessageBodyMember(Name = "GetTaskSummarySchemaResponse", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetTaskSummarySchemaResponseBody Body;
		
		public GetTaskSummarySchemaResponse()
		{
		}
		
		public GetTaskSummarySchemaResponse(GetTaskSummarySchemaResponseBody Body)
		{
			this.Body = Body;
		}
	}
	
	[DebuggerStepThrough]
	[DataContract(Namespace = "http://ws.xledger.net/")]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTaskSummarySchemaResponseBody
	{
		[DataMember(EmitDefaultValue = false, Order = 0)]
		public string GetTaskSummarySchemaResult;
		
		public GetTaskSummarySchemaResponseBody()
		{
		}
		
		public GetTaskSummarySchemaResponseBody(string GetTaskSummarySchemaResult)
		{
			this.GetTaskSummarySchemaResult = GetTaskSummarySchemaResult;
		}
	}
	
	[DebuggerStepThrough]
	[MessageContract(IsWrapped = false)]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class GetTaskSummaryDataResponse
	{
		[MessageBodyMember(Name = "GetTaskSummaryDataResponse", Namespace = "http://ws.xledger.net/", Order = 0)]
		public GetTaskSummaryDataResponseBody Body;
		
		public GetTaskSummaryDataResponse()
		{
		}
		
		public GetTaskSummaryDataResponse(GetTaskSummaryDataResponseBody Body)
		{
			this.Body = Body;
		}
	}
}
