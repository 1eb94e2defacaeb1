// Stand-in for the platform's activity-extension interface. An extension assembly, when a
// screen's callout flag asks for one, is loaded by name and implements it; none ships here.
using System;
using System.Collections.Generic;
using System.Xml;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Core;

namespace Plf.Ramco.WebCallout.Interface
{
	public interface IIlboCallOut
	{
		void Constructor_Start(ref Dictionary<string, object> ctx);
		void Constructor_After_AddViewInfo(ref Dictionary<string, object> ctx);
		void Constructor_After_InitializeControls(ref Dictionary<string, object> ctx);
		void Constructor_End(ref Dictionary<string, object> ctx);
		void InitializeControls_Start(ref Dictionary<string, object> ctx);
		void InitializeControls_End(ref Dictionary<string, object> ctx);
		void InitializeControls_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex);
		void ResetControls_Start(ref Dictionary<string, object> ctx);
		void ResetControls_End(ref Dictionary<string, object> ctx);
		void ResetControls_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex);
		void AddViewInfo_Start(ref Dictionary<string, object> ctx);
		void AddViewInfo_After_Context(ref Dictionary<string, object> ctx, ref ISessionManager session, ref IContext context);
		void AddViewInfo_End(ref Dictionary<string, object> ctx, ref ISessionManager session, ref IContext context);
		void GetControl_Start(ref Dictionary<string, object> ctx, ref string sControlID);
		void GetControl_ErrHdlr(ref Dictionary<string, object> ctx, ref string sControlID, ref Exception ex);
		void GetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Dictionary<string, object> ctx);
		void GetDataItem_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Dictionary<string, object> ctx, ref Exception ex);
		void GetDataItemInstances_Start(ref string sLinkID, ref string sDataItemName, ref Dictionary<string, object> ctx);
		void SetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, ref Dictionary<string, object> ctx);
		void GetVariable(ref string sVariable, ref Dictionary<string, object> ctx);
		void PerformTask_Start(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx);
		void PerformTask_After_Context(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker);
		void PerformTask_Before_ExecuteService(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker);
		void PerformTask_After_ExecuteService(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus);
		void PerformTask_End(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus);
		void PerformTask_ErrHdlr(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref Exception ex);
		void BeginPerformTask_Start(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx);
		void BeginPerformTask_After_Context(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker);
		void BeginPerformTask_Before_ExecuteService(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker);
		void BeginPerformTask_ErrHdlr(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx, ref Exception ex);
		void EndPerformTask_After_ExecuteService(IAsyncResult ar, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus);
		void EndPerformTask_End(IAsyncResult ar, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus);
		void EndPerformTask_ErrHdlr(IAsyncResult ar, ref Dictionary<string, object> ctx, ref Exception ex);
		void UpdateScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx);
		void UpdateScreenData_Inside_SelectCase_TabName(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx);
		void UpdateScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx);
		void UpdateScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx, ref Exception ex);
		void PreProcess1_Start(ref Dictionary<string, object> ctx);
		void PreProcess1_End(ref Dictionary<string, object> ctx);
		void PreProcess1_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex);
		void PreProcess2_Start(ref Dictionary<string, object> ctx);
		void PreProcess2_End(ref Dictionary<string, object> ctx);
		void PreProcess2_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex);
		void PreProcess3_Start(ref Dictionary<string, object> ctx);
		void PreProcess3_After_ExecuteService(ref Dictionary<string, object> ctx);
		void PreProcess3_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex);
		void GetContextValue_Start(ref string sContextName, ref Dictionary<string, object> ctx);
		void GetContextValue_ErrHdlr(ref string sContextName, ref Dictionary<string, object> ctx, ref Exception ex);
		void SetContextValue_Start(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> ctx);
		void SetContextValue_End(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> ctx);
		void SetContextValue_ErrHdlr(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> ctx, ref Exception ex);
		void GetScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx);
		void GetScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx);
		void GetScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx, ref Exception ex);
		void GetTaskData_Start(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo);
		void GetTaskData_End(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo);
		void GetTaskData_ErrHdlr(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo, ref Exception ex);
		void GetDisplayURL_Start(ref string sTabName);
		void GetDisplayURL_ErrHdlr(ref string sTabName, ref Exception ex);
		void BeginExecuteService_Start(AsyncCallback cb, VWRequestState reqState);
		void BeginExecuteService_ErrHdlr(AsyncCallback cb, VWRequestState reqState, ref Exception ex);
		void EndExecuteService_End(ref IAsyncResult ar);
		void EndExecuteService_ErrHdlr(ref IAsyncResult ar, ref Exception ex);
		void ExecuteService_Start(ref string sServiceName);
		void ExecuteService_End(ref string sServiceName);
		void ExecuteService_ErrHdlr(ref string sServiceName, ref Exception ex);
		void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage);
	}
}
