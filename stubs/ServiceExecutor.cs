// Stand-in for the platform runtime's service executor. SetExecutionContext starts a fresh
// binding set; executing reads the In / InOut items from the screen's controls, hands them to
// the application-server stand-in, writes the Out / InOut items it answers back into the
// controls and keeps its answer as XML for GetLastOutMTD.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Controls;

namespace Ramco.VW.RT.Web.Core
{
	public class ServiceExecutor : IServiceExecutor
	{
		class Segment
		{
			public string Name;
			public bool Multi;
			public readonly List<Binding> Items = new List<Binding>();
		}

		class Binding
		{
			public string DataItem, ILBO, ControlID, ViewName;
			public FlowAttribute Flow;
			public bool Sent { get { return Flow == FlowAttribute.In || Flow == FlowAttribute.InOut; } }
			public bool Returned { get { return Flow == FlowAttribute.Out || Flow == FlowAttribute.InOut; } }
		}

		readonly SessionManager session;
		readonly List<Segment> segments = new List<Segment>();
		string service, activity, lastOut;
		bool lastResult;

		internal ServiceExecutor(SessionManager session) { this.session = session; }

		public void SetExecutionContext(string sComponent, string sService, string sActivity, string sILBO)
		{
			service = sService;
			activity = sActivity;
			segments.Clear();
		}

		public void SetSegmentContext(string sSegment, string sSequence, bool bMultiInstance, FlowAttribute flow, bool bUnused = false)
		{
			segments.Add(new Segment { Name = sSegment, Multi = bMultiInstance });
		}

		public void SetServiceDataSource(string sDataItem, FlowAttribute flow, string sILBO, string sControlID, string sViewName, string sFormat)
		{
			segments.Last().Items.Add(new Binding { DataItem = sDataItem, Flow = flow, ILBO = sILBO, ControlID = sControlID, ViewName = sViewName });
		}

		IControl ControlOf(Binding binding)
		{
			return session.FindILBO(activity, binding.ILBO).GetControl(binding.ControlID);
		}

		public bool ExecuteService()
		{
			XmlDocument request = new XmlDocument();
			XmlElement root = (XmlElement)request.AppendChild(request.CreateElement("request"));
			root.SetAttribute("service", service);
			foreach (Segment segment in segments)
			{
				XmlElement seg = Child(root, "segment", segment.Name);
				seg.SetAttribute("multi", segment.Multi ? "1" : "0");
				foreach (Binding binding in segment.Items.Where(b => b.Returned))
					Child(seg, "out", binding.DataItem);
				Binding[] sent = segment.Items.Where(b => b.Sent).ToArray();
				if (!segment.Multi)
				{
					foreach (Binding binding in sent)
						Child(seg, "in", binding.DataItem).InnerText = ControlOf(binding).GetControlValue(binding.ViewName);
				}
				else if (sent.Length > 0)
				{
					Multiline grid = (Multiline)ControlOf(sent[0]);
					for (int row = 0; row < grid.RowCount; row++)
					{
						XmlElement rowElement = Child(seg, "row", null);
						foreach (Binding binding in sent)
							Child(rowElement, "in", binding.DataItem).InnerText = grid.GetRowValue(row, binding.ViewName);
					}
				}
			}

			XmlDocument response = AppServer.Execute(request);
			foreach (XmlElement seg in response.DocumentElement.SelectNodes("segment"))
			{
				Segment segment = segments.First(s => s.Name == seg.GetAttribute("n"));
				Func<string, Binding> returned = n => segment.Items.FirstOrDefault(b => b.Returned && b.DataItem == n);
				if (!segment.Multi)
				{
					foreach (XmlElement item in seg.SelectNodes("item"))
					{
						Binding binding = returned(item.GetAttribute("n"));
						ControlOf(binding).SetControlValue(binding.ViewName, item.InnerText);
					}
					continue;
				}
				XmlNodeList rows = seg.SelectNodes("row");
				Multiline grid = null;
				for (int row = 0; row < rows.Count; row++)
				{
					foreach (XmlElement item in rows[row].SelectNodes("item"))
					{
						Binding binding = returned(item.GetAttribute("n"));
						grid = (Multiline)ControlOf(binding);
						grid.SetRowValue(row, binding.ViewName, item.InnerText);
					}
				}
				if (grid != null)
					grid.SetRowCount(rows.Count);
			}
			lastOut = response.OuterXml;
			return true;
		}

		public IAsyncResult BeginExecuteService(AsyncCallback cb, VWRequestState reqState)
		{
			lastResult = ExecuteService();
			return new VWAsyncResult(reqState, new VWResponseState(), cb);
		}

		public bool EndExecuteService(IAsyncResult ar) { return lastResult; }

		public string GetLastOutMTD() { return lastOut; }

		internal static XmlElement Child(XmlNode parent, string name, string n)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(name);
			if (n != null)
				element.SetAttribute("n", n);
			parent.AppendChild(element);
			return element;
		}
	}
}
