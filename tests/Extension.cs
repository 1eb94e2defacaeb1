// Test helper: an activity extension where the screen loads one ("ims_athblkdncn_.ath_blk_dncn");
// it notes in the screen's context items the order in which the constructor's set-up hooks run.
using System;
using System.Collections.Generic;
using System.Xml;
using Plf.Ramco.WebCallout.Interface;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Core;

namespace ims_athblkdncn_
{
	/// <summary>
	/// Hooks that the screen calls at fixed points when this extension is loaded, and only the
	/// constructor-path hooks that call Record leave a trace. The order test resolves the assembly
	/// name "ims_athblkdncn_" to the assembly holding this class, so the namespace and class name
	/// must keep matching the name the screen loads.
	/// </summary>
	public class ath_blk_dncn : IIlboCallOut
	{
		/// <summary>
		/// Appends the hook name and a space to the string under "hooks" in the items dictionary
		/// the screen passes. The order test reads that string back through the screen's
		/// GetContextValue.
		/// </summary>
		static void Record(Dictionary<string, object> ctx, string hook)
		{
			object hooks;
			// TryGetValue leaves hooks null when the key is absent, and concatenating null yields
			// an empty string, so the first call stores "Constructor_Start " with no leading
			// separator.
			ctx.TryGetValue("hooks", out hooks);
			// The trailing space after every name is part of the expected value, so the full
			// expected string ends in a space too. For example, after the first two recorded hooks
			// the entry reads "Constructor_Start AddViewInfo_End ". A non-string value already
			// stored under "hooks" would be turned into text by the concatenation.
			ctx["hooks"] = hooks + hook + " ";
		}

		/// <summary>
		/// Records first. In the expected order it comes before AddViewInfo_End, so view set-up
		/// runs inside the constructor after this hook.
		/// </summary>
		public void Constructor_Start(ref Dictionary<string, object> ctx) { Record(ctx, "Constructor_Start"); }
		/// <summary>
		/// Recorded right after AddViewInfo_End in the expected order, which shows the constructor
		/// calls this only once AddViewInfo has finished.
		/// </summary>
		public void Constructor_After_AddViewInfo(ref Dictionary<string, object> ctx) { Record(ctx, "Constructor_After_AddViewInfo"); }
		/// <summary>
		/// Recorded after InitializeControls_End, marking that control set-up is complete before
		/// the constructor goes on.
		/// </summary>
		public void Constructor_After_InitializeControls(ref Dictionary<string, object> ctx) { Record(ctx, "Constructor_After_InitializeControls"); }
		/// <summary>
		/// Recorded last, so any hook the constructor recorded after it would break the order
		/// test's expected string.
		/// </summary>
		public void Constructor_End(ref Dictionary<string, object> ctx) { Record(ctx, "Constructor_End"); }
		/// <summary>
		/// Records nothing, so the expected order shows control set-up only by
		/// InitializeControls_End. Adding a Record call here would change the compared string if
		/// the constructor path calls this hook.
		/// </summary>
		public void InitializeControls_Start(ref Dictionary<string, object> ctx) { }
		public void InitializeControls_End(ref Dictionary<string, object> ctx) { Record(ctx, "InitializeControls_End"); }
		/// <summary>
		/// Error hooks receive the exception by reference but leave it as it is.
		/// </summary>
		public void InitializeControls_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void ResetControls_Start(ref Dictionary<string, object> ctx) { }
		public void ResetControls_End(ref Dictionary<string, object> ctx) { }
		public void ResetControls_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void AddViewInfo_Start(ref Dictionary<string, object> ctx) { }
		public void AddViewInfo_After_Context(ref Dictionary<string, object> ctx, ref ISessionManager session, ref IContext context) { }
		/// <summary>
		/// The only AddViewInfo hook that records, because AddViewInfo_Start and
		/// AddViewInfo_After_Context stay empty. The order string therefore shows view set-up by
		/// its end alone.
		/// </summary>
		public void AddViewInfo_End(ref Dictionary<string, object> ctx, ref ISessionManager session, ref IContext context) { Record(ctx, "AddViewInfo_End"); }
		/// <summary>
		/// From here on no hook records, so only the constructor path appears in the "hooks" entry.
		/// Later calls, such as control or data item lookups, leave it as it stands.
		/// </summary>
		public void GetControl_Start(ref Dictionary<string, object> ctx, ref string sControlID) { }
		public void GetControl_ErrHdlr(ref Dictionary<string, object> ctx, ref string sControlID, ref Exception ex) { }
		public void GetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Dictionary<string, object> ctx) { }
		public void GetDataItem_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void GetDataItemInstances_Start(ref string sLinkID, ref string sDataItemName, ref Dictionary<string, object> ctx) { }
		public void SetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, ref Dictionary<string, object> ctx) { }
		public void GetVariable(ref string sVariable, ref Dictionary<string, object> ctx) { }
		/// <summary>
		/// An out parameter must be assigned before returning, so each PerformTask hook sets
		/// sTargetURL to null and supplies no URL of its own.
		/// </summary>
		public void PerformTask_Start(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx) { sTargetURL = null; }
		public void PerformTask_After_Context(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker) { sTargetURL = null; }
		public void PerformTask_Before_ExecuteService(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker) { sTargetURL = null; }
		public void PerformTask_After_ExecuteService(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus) { sTargetURL = null; }
		public void PerformTask_End(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus) { sTargetURL = null; }
		public void PerformTask_ErrHdlr(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, ref Dictionary<string, object> ctx, ref Exception ex) { sTargetURL = null; }
		/// <summary>
		/// The async-path hooks receive the callback and request state but do nothing with them.
		/// </summary>
		public void BeginPerformTask_Start(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx) { }
		public void BeginPerformTask_After_Context(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker) { }
		public void BeginPerformTask_Before_ExecuteService(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker) { }
		public void BeginPerformTask_ErrHdlr(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void EndPerformTask_After_ExecuteService(IAsyncResult ar, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus) { }
		public void EndPerformTask_End(IAsyncResult ar, ref Dictionary<string, object> ctx, ref IContext context, ref ISessionManager session, ref IMessage message, ref IScreenObjectLauncher launcher, ref IDataBroker broker, ref bool bExecutionStatus) { }
		public void EndPerformTask_ErrHdlr(IAsyncResult ar, ref Dictionary<string, object> ctx, ref Exception ex) { }
		/// <summary>
		/// The screen data hooks get the screen XML node by reference and leave it unchanged, so
		/// this class alters neither what is read nor what is rendered.
		/// </summary>
		public void UpdateScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx) { }
		public void UpdateScreenData_Inside_SelectCase_TabName(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx) { }
		public void UpdateScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx) { }
		public void UpdateScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void PreProcess1_Start(ref Dictionary<string, object> ctx) { }
		public void PreProcess1_End(ref Dictionary<string, object> ctx) { }
		public void PreProcess1_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void PreProcess2_Start(ref Dictionary<string, object> ctx) { }
		public void PreProcess2_End(ref Dictionary<string, object> ctx) { }
		public void PreProcess2_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void PreProcess3_Start(ref Dictionary<string, object> ctx) { }
		public void PreProcess3_After_ExecuteService(ref Dictionary<string, object> ctx) { }
		public void PreProcess3_ErrHdlr(ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void GetContextValue_Start(ref string sContextName, ref Dictionary<string, object> ctx) { }
		public void GetContextValue_ErrHdlr(ref string sContextName, ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void SetContextValue_Start(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> ctx) { }
		public void SetContextValue_End(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> ctx) { }
		public void SetContextValue_ErrHdlr(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void GetScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx) { }
		public void GetScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx) { }
		public void GetScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> ctx, ref Exception ex) { }
		public void GetTaskData_Start(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo) { }
		public void GetTaskData_End(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo) { }
		public void GetTaskData_ErrHdlr(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo, ref Exception ex) { }
		public void GetDisplayURL_Start(ref string sTabName) { }
		public void GetDisplayURL_ErrHdlr(ref string sTabName, ref Exception ex) { }
		/// <summary>
		/// The execute-service hooks, including the async pair, leave the service name and the
		/// async result untouched.
		/// </summary>
		public void BeginExecuteService_Start(AsyncCallback cb, VWRequestState reqState) { }
		public void BeginExecuteService_ErrHdlr(AsyncCallback cb, VWRequestState reqState, ref Exception ex) { }
		public void EndExecuteService_End(ref IAsyncResult ar) { }
		public void EndExecuteService_ErrHdlr(ref IAsyncResult ar, ref Exception ex) { }
		public void ExecuteService_Start(ref string sServiceName) { }
		public void ExecuteService_End(ref string sServiceName) { }
		public void ExecuteService_ErrHdlr(ref string sServiceName, ref Exception ex) { }
		/// <summary>
		/// Left empty, so messages passed here are not stored anywhere by this class.
		/// </summary>
		public void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage) { }
	}
}
