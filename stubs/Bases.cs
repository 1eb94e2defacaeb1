// Stand-in for the platform runtime's base classes of an activity and of a screen (ILBO).
// There is no extension definition here, so iEDKEIExists stays false and the base members
// behind it are never reached: their bodies only refuse.
using System;
using System.Xml;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Controls;

namespace Ramco.VW.RT.Web.Core
{
	public abstract class CActivity
	{
		public string ComponentName { get; set; }
		public string ActivityName { get; set; }

		// The session learns of each activity the host creates, so that its executor and
		// broker can reach the activity's screens.
		protected CActivity()
		{
			SessionManager.Current?.AddActivity(this);
		}

		public virtual IILBO GetILBO(string sILBOCode) { throw new Exception("Invalid ILBO code " + sILBOCode); }
		public virtual void DisposeILBO(string sILBOCode) { throw new Exception("Invalid ILBO code " + sILBOCode); }
		public virtual IILBO GetILBOEx(string sILBOCode, long lILBOIndex) { throw new Exception("Invalid ILBO code " + sILBOCode); }
		public virtual void DisposeILBOEx(string sILBOCode, long lILBOIndex) { throw new Exception("Invalid ILBO code " + sILBOCode); }
		public abstract object GetContextValue(string sContextName);
		public abstract void SetContextValue(string sContextName, object sContextValue);
	}

	public abstract class CILBO : IILBO
	{
		protected bool iEDKEIExists;
		protected bool IsPreProcess3;

		// No extension definition exists for any screen.
		protected void LoadILBODefinition(string sComponent, string sActivity, string sILBO) { iEDKEIExists = false; }

		static Exception NoDefinition() { return new NotSupportedException("No extension definition is loaded"); }

		protected void AddViewInfo() { throw NoDefinition(); }
		protected void InitializeControls() { throw NoDefinition(); }
		protected void UpdateControlData(XmlNode node) { throw NoDefinition(); }
		protected bool ExecuteService(IServiceExecutor se, string sServiceName) { throw NoDefinition(); }
		protected IAsyncResult BeginExecuteService(AsyncCallback cb, VWRequestState reqState, IServiceExecutor se) { throw NoDefinition(); }
		protected abstract bool ExecuteService(string sServiceName);
		protected abstract IAsyncResult BeginExecuteService(AsyncCallback cb, VWRequestState reqState);
		protected virtual bool EndExecuteService(IAsyncResult ar) { throw NoDefinition(); }

		// A screen without an extension definition has no tabs besides its main page.
		public virtual void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo) { throw new Exception("Invalid TabName"); }

		public virtual bool PreProcess1() { throw NoDefinition(); }
		public virtual bool PreProcess2() { throw NoDefinition(); }
		public virtual IAsyncResult BeginPreProcess2(AsyncCallback cb, VWRequestState reqState) { throw NoDefinition(); }
		public virtual bool EndPreProcess2(IAsyncResult ar) { throw NoDefinition(); }
		public virtual bool PreProcess3() { throw NoDefinition(); }
		public virtual IAsyncResult BeginPreProcess3(AsyncCallback cb, VWRequestState reqState) { throw NoDefinition(); }
		public virtual bool EndPreProcess3(IAsyncResult ar) { throw NoDefinition(); }
		public virtual void GetScreenData(string sTabName, XmlNode nodeScreenInfo) { throw NoDefinition(); }
		public virtual void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo) { throw NoDefinition(); }
		public virtual string GetDisplayURL(string sTabName) { throw NoDefinition(); }
		public virtual bool PerformTask(string sControlID, string sEventName, string sEventDetails, out string sTargetURL) { throw NoDefinition(); }
		public virtual IAsyncResult BeginPerformTask(AsyncCallback cb, VWRequestState reqState) { throw NoDefinition(); }
		public virtual bool EndPerformTask(IAsyncResult ar) { throw NoDefinition(); }
		public virtual IControl GetControl(string sControlID) { throw NoDefinition(); }
		public virtual string GetDataItem(string sLinkID, string sDataItemName, long nInstance) { throw NoDefinition(); }
		public virtual long GetDataItemInstances(string sLinkID, string sDataItemName) { throw NoDefinition(); }
		public virtual void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue) { throw NoDefinition(); }
		public virtual IGlobalVariable GetVariable(string sVariable) { throw NoDefinition(); }
		public virtual void ResetControls() { throw NoDefinition(); }
		public virtual object GetContextValue(string sContextName) { throw NoDefinition(); }
		public virtual void SetContextValue(string sContextName, object sContextValue) { throw NoDefinition(); }
	}
}
