// Stand-in for the platform runtime's core types (enums and interfaces) that the screen imports.
// Only the members the screen calls, plus what the host side needs; no real runtime behind it.
using System;
using System.Xml;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Controls;

namespace Ramco.VW.RT.Web.Core
{
	// One flow per direction; the other names the files use are aliases of the same values.
	public enum FlowAttribute
	{
		In, Out, InOut, Display,
		IN = In, OUT = Out, ALL = InOut,
		FA_SolicitData = Out, FA_SolicitAndPublishData = Display
	}

	public enum TransferDirection { In }

	public enum RenderType { HTML, UI }

	public interface IContext
	{
		object GetContextValue(string sContextName);
		void SetContextValue(string sContextName, object sContextValue);
	}

	public interface IReportManager { }

	public interface IMessage
	{
		void AddMessage(string sErrNumber, string sErrMessage, string sMethod, string sSource, string sSeverity);
	}

	public interface IDataBroker
	{
		long SubscribeLink(string sActivity, string sILBO, string sTargetActivity, string sTargetILBO, string sLinkID);
		void SubscribeData(long nLinkInstance, string sDataItem, FlowAttribute flow, bool bMultiInstance, string sILBO, string sControlID, string sViewName);
		void Transfer(TransferDirection direction, string sActivity, string sILBO);
	}

	public interface IScreenObjectLauncher
	{
		string LaunchScreenObject(string sTargetActivity, string sTargetILBO, string sActivity, string sILBO, string sControlID);
		IAsyncResult BeginLaunchScreenObject(AsyncCallback cb, VWRequestState reqState);
		string EndLaunchScreenObject(IAsyncResult ar);
	}

	public interface IServiceExecutor
	{
		void SetExecutionContext(string sComponent, string sService, string sActivity, string sILBO);
		void SetSegmentContext(string sSegment, string sSequence, bool bMultiInstance, FlowAttribute flow, bool bUnused = false);
		void SetServiceDataSource(string sDataItem, FlowAttribute flow, string sILBO, string sControlID, string sViewName, string sFormat);
		bool ExecuteService();
		IAsyncResult BeginExecuteService(AsyncCallback cb, VWRequestState reqState);
		bool EndExecuteService(IAsyncResult ar);
		string GetLastOutMTD();
	}

	public interface ISessionManager
	{
		IContext GetContextObject();
		IMessage GetMessageObject();
		IDataBroker GetDataBroker();
		IScreenObjectLauncher GetScreenObjectLauncher();
		IServiceExecutor GetServiceExecutor();
		object GetAuthorizedInfoObject();
		IAsyncResult SetAsyncCompleted(VWResponseState response);
	}

	// What the host calls on a screen.
	public interface IILBO
	{
		bool PreProcess1();
		bool PreProcess2();
		IAsyncResult BeginPreProcess2(AsyncCallback cb, VWRequestState reqState);
		bool EndPreProcess2(IAsyncResult ar);
		bool PreProcess3();
		IAsyncResult BeginPreProcess3(AsyncCallback cb, VWRequestState reqState);
		bool EndPreProcess3(IAsyncResult ar);
		void GetScreenData(string sTabName, XmlNode nodeScreenInfo);
		void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo);
		string GetDisplayURL(string sTabName);
		void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo);
		bool PerformTask(string sControlID, string sEventName, string sEventDetails, out string sTargetURL);
		IAsyncResult BeginPerformTask(AsyncCallback cb, VWRequestState reqState);
		bool EndPerformTask(IAsyncResult ar);
		IControl GetControl(string sControlID);
		string GetDataItem(string sLinkID, string sDataItemName, long nInstance);
		long GetDataItemInstances(string sLinkID, string sDataItemName);
		void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue);
		IGlobalVariable GetVariable(string sVariable);
		void ResetControls();
		object GetContextValue(string sContextName);
		void SetContextValue(string sContextName, object sContextValue);
	}
}
