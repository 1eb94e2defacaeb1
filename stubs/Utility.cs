// Stand-in for the platform's UI utilities. Launch state, glossary, data-driven tasks, client
// events and custom URLs are not configured for any screen here, so they answer empty and the
// screen takes its default path; control state keeps the runtime state the last service
// returned and hands it back with the screen's data.
using System.Xml;
using Ramco.VW.RT.Web.Core;

namespace Plf.Ui.Ramco.Utility
{
	public class ControlState
	{
		string state = string.Empty;

		public void ProcessState(string sComponent, string sActivity, string sILBO, string sOutMTD, string sService, string sTask, string sStateControlValue)
		{
			state = sStateControlValue;
		}

		public void UpdateTaskDataState(string sILBO, string sTabName, string sTaskName, string sUser, ref XmlNode nodeScreenInfo)
		{
			if (!string.IsNullOrEmpty(state))
				((XmlElement)nodeScreenInfo).SetAttribute("rtst", state);
		}

		public void Clear() { state = string.Empty; }
	}

	public class CustomURL
	{
		public bool IsCustomised(ref IContext context, string sComponent, string sActivity, string sILBO) { return false; }
	}

	public class DataDrivenTask
	{
		public string GetDDTDetails(string sLanguage, string sComponent, string sActivity, string sILBO) { return string.Empty; }
	}

	public class MLLaunchState
	{
		public string GetLaunchContent(string sComponent, string sActivity, string sILBO, string sTabName) { return string.Empty; }
		public void Clear() { }
	}

	public class Glossary
	{
		public string GetGlossaryContent(string sComponent, string sActivity, string sILBO, string sTabName, string sLanguage) { return string.Empty; }
		public void Clear() { }
	}

	public class DynamicClientEvent
	{
		public string GetEventDetails(string sComponent, string sActivity, string sILBO) { return string.Empty; }
		public void Clear() { }
	}
}
