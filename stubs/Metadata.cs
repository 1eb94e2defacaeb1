// Stand-in for the platform's metadata services: dynamic links, control extensions, report
// definitions and the screen's callout flags, read from the session's settings file
// (stubs/platform.xml). Where it holds nothing for a screen they answer "not configured".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;

namespace Plf.Ui.Ramco.Utility
{
	static class Platform
	{
		internal static XmlElement Screen(string sActivity, string sILBO)
		{
			return (XmlElement)SessionManager.Current.Settings.SelectSingleNode("/platform/screen[@activity='" + sActivity + "' and @ilbo='" + sILBO + "']");
		}

		// The <screen> element's children of one kind for the screen, none when not configured.
		internal static List<XmlElement> Entries(string sActivity, string sILBO, string sKind)
		{
			XmlElement screen = Screen(sActivity, sILBO);
			return screen == null ? new List<XmlElement>() : screen.SelectNodes(sKind).Cast<XmlElement>().ToList();
		}

		internal static string Url(XmlElement entry)
		{
			return entry.GetAttribute("activity") + "_" + entry.GetAttribute("ilbo") + ".htm";
		}
	}

	// Configured entries of one kind, and the data items other screens set on them.
	public abstract class LinkData
	{
		protected List<XmlElement> entries = new List<XmlElement>();
		readonly Dictionary<string, SortedDictionary<long, string>> items = new Dictionary<string, SortedDictionary<long, string>>();

		protected bool Load(string sActivity, string sILBO, string sKind)
		{
			entries = Platform.Entries(sActivity, sILBO, sKind);
			return entries.Count > 0;
		}

		protected XmlElement Entry(string sAttribute, string sValue)
		{
			return entries.FirstOrDefault(e => e.GetAttribute(sAttribute) == sValue);
		}

		protected string GetItem(string sLinkID, string sDataItemName, long nInstance)
		{
			SortedDictionary<long, string> instances;
			string value;
			return items.TryGetValue(sLinkID + "/" + sDataItemName, out instances) && instances.TryGetValue(nInstance, out value) ? value : string.Empty;
		}

		protected long CountItem(string sLinkID, string sDataItemName)
		{
			SortedDictionary<long, string> instances;
			return items.TryGetValue(sLinkID + "/" + sDataItemName, out instances) ? instances.Count : 0;
		}

		protected void SetItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
		{
			string key = sLinkID + "/" + sDataItemName;
			if (!items.ContainsKey(key))
				items[key] = new SortedDictionary<long, string>();
			items[key][nInstance] = sValue;
		}

	}

	// <link key title activity ilbo/>: a link the user chooses in the screen's link list.
	public class DynamicLink : LinkData
	{
		public bool InitializeLinkData(string sComponent, string sActivity, string sILBO) { return Load(sActivity, sILBO, "link"); }

		public void Clear() { entries.Clear(); }

		public Hashtable GetIlboTasks(string sComponent, string sActivity, string sILBO, string sLanguage, string sTabName)
		{
			List<XmlElement> links = Platform.Entries(sActivity, sILBO, "link");
			if (links.Count == 0)
				return null;
			Hashtable tasks = new Hashtable();
			foreach (XmlElement link in links)
				tasks[link.GetAttribute("key")] = link.GetAttribute("title");
			return tasks;
		}

		public XmlDocument GetIlboTaskData(string sComponent, string sActivity, string sILBO, string sLanguage, string sTabName)
		{
			List<XmlElement> links = Platform.Entries(sActivity, sILBO, "link");
			if (links.Count == 0)
				return null;
			XmlDocument data = new XmlDocument();
			XmlNode root = data.AppendChild(data.CreateElement("links"));
			foreach (XmlElement link in links)
				root.AppendChild(data.ImportNode(link, false));
			return data;
		}

		public bool ExecuteDynamicLinkTask(string sActivity, string sILBO, string sControlID, string sLinkKey, string sDetails, out string sTargetURL)
		{
			XmlElement link = Entry("key", sLinkKey);
			sTargetURL = link == null ? string.Empty : Platform.Url(link);
			return link != null;
		}

		public string GetDynamicLinkDataItem(IILBO ilbo, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance) { return GetItem(sLinkID, sDataItemName, nInstance); }
		public long GetDynamicLinkDataItemIntstances(IILBO ilbo, string sActivity, string sILBO, string sLinkID, string sDataItemName) { return CountItem(sLinkID, sDataItemName); }
		public void SetDynamicLinkDataItem(IILBO ilbo, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance, string sValue) { SetItem(sLinkID, sDataItemName, nInstance, sValue); }

		// The chosen link travels in the screen's own data; a link adds nothing to a task's data.
		public void GetTaskData(IILBO ilbo, string sTabName, string sTaskName, XmlElement ci) { }
	}

	// <extension control key activity ilbo/>: a screen launched from a control of this screen.
	public class ControlExtensions : LinkData
	{
		public bool InitializeCETable(string sComponent, string sActivity, string sILBO, string sTabName) { return Load(sActivity, sILBO, "extension"); }

		public bool ExecuteCETask(IILBO ilbo, string sActivity, string sILBO, string sControlID, string sDetails, out string sTargetURL)
		{
			XmlElement extension = Entry("control", sControlID);
			sTargetURL = extension == null ? string.Empty : Platform.Url(extension);
			if (extension != null)
				ilbo.SetContextValue("ICT_CONTROLEXT_LINKID", extension.GetAttribute("key"));
			return extension != null;
		}

		public string GetCEIconDetails(string sLanguage, string sComponent, string sActivity, string sILBO, string sTabName)
		{
			return string.Concat(Platform.Entries(sActivity, sILBO, "extension").Select(e => e.OuterXml));
		}

		public string GetCEDataItem(IILBO ilbo, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance) { return GetItem(sLinkID, sDataItemName, nInstance); }
		public long GetCEDataItemIntstances(IILBO ilbo, string sActivity, string sILBO, string sLinkID, string sDataItemName) { return CountItem(sLinkID, sDataItemName); }
		public void SetCEDataItem(IILBO ilbo, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance, string sValue) { SetItem(sLinkID, sDataItemName, nInstance, sValue); }

		public void GetTaskData(IILBO ilbo, string sTabName, string sTaskName, XmlElement ci)
		{
			// The extension task's data carries the extended controls.
			if (sTaskName == "tskstdclink")
				foreach (string control in entries.Select(e => e.GetAttribute("control")).Distinct())
					ilbo.GetControl(control).RenderAsXML(RenderType.UI, ci);
		}
	}

	// <report name id path params="control ..."/>: the event details name the report; its parameter
	// string is built from the screen's current values of the listed controls.
	public class EzReport
	{
		public void PopulateReportParameter(IILBO ilbo, string sComponent, string sActivity, string sILBO, string sEventDetails, out string sReportID, out string sParamValue, out string sReportPath)
		{
			XmlElement report = Platform.Entries(sActivity, sILBO, "report").FirstOrDefault(r => r.GetAttribute("name") == sEventDetails);
			if (report == null)
				throw new Exception("No report " + sEventDetails + " is defined for " + sILBO);
			sReportID = report.GetAttribute("id");
			sReportPath = report.GetAttribute("path");
			sParamValue = string.Join("&", report.GetAttribute("params").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(c => c + "=" + ilbo.GetControl(c).GetControlValue(c)));
		}
	}
}

namespace Plf.Itk.Ramco.Callout
{
	// The screen's callout flags: the <screen callout="..."> attribute, empty when not configured.
	public class ApplicationCallOut
	{
		public string GetApplicationCallOut(string sComponent, string sActivity, string sTabName, string sILBO, int nLevel, object oExtra)
		{
			XmlElement screen = Plf.Ui.Ramco.Utility.Platform.Screen(sActivity, sILBO);
			return screen == null ? string.Empty : screen.GetAttribute("callout");
		}

		public void Dispose() { }
	}
}
