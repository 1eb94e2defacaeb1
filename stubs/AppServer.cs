// Stand-in for the application server. Its business rules are not part of this project: it
// answers each Out item of a service with the value sent under the same data-item name (row by
// row for multi-instance segments), so values round-trip through the screen's bindings. An item
// for which nothing was sent is left out of the answer, and so is a segment with no such item.
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Ramco.VW.RT.Web.Core
{
	public static class AppServer
	{
		public static XmlDocument Execute(XmlDocument request)
		{
			Dictionary<string, List<string>> sent = new Dictionary<string, List<string>>();
			foreach (XmlElement item in request.SelectNodes("/request/segment/in | /request/segment/row/in"))
			{
				string name = item.GetAttribute("n");
				if (!sent.ContainsKey(name))
					sent[name] = new List<string>();
				sent[name].Add(item.InnerText);
			}

			XmlDocument response = new XmlDocument();
			XmlElement root = (XmlElement)response.AppendChild(response.CreateElement("response"));
			root.SetAttribute("service", request.DocumentElement.GetAttribute("service"));
			foreach (XmlElement segment in request.SelectNodes("/request/segment"))
			{
				string[] answered = segment.SelectNodes("out").Cast<XmlElement>().Select(o => o.GetAttribute("n")).Where(sent.ContainsKey).ToArray();
				if (answered.Length == 0)
					continue;
				XmlElement seg = ServiceExecutor.Child(root, "segment", segment.GetAttribute("n"));
				if (segment.GetAttribute("multi") == "0")
				{
					foreach (string name in answered)
						ServiceExecutor.Child(seg, "item", name).InnerText = sent[name][0];
					continue;
				}
				int rows = answered.Max(name => sent[name].Count);
				for (int row = 0; row < rows; row++)
				{
					XmlElement rowElement = ServiceExecutor.Child(seg, "row", null);
					foreach (string name in answered.Where(name => row < sent[name].Count))
						ServiceExecutor.Child(rowElement, "item", name).InnerText = sent[name][row];
				}
			}
			return response;
		}
	}
}
