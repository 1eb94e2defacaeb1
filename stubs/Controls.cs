// Stand-in for the platform runtime's screen controls. A control holds one value per view
// (a Multiline rows of column views, a Combo also its list items) and renders them as
// <c n="id"><v n="view">value</v></c>; UpdateControlData reads the same form back.
using System.Collections.Generic;
using System.Xml;
using Ramco.VW.RT.Web.Core;

namespace Ramco.VW.RT.Web.Controls
{
	public enum ControlType { Standard, Check, Display, Notepad, Combo, Multiline }

	public interface IControl
	{
		string GetControlValue(string sViewName);
		void SetControlValue(string sViewName, string sValue);
		void RenderAsXML(RenderType type, XmlNode parent);
	}

	public interface IGlobalVariable { }

	public class Control : IControl
	{
		protected string id;
		protected readonly List<string> views = new List<string>();
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void SetIdentity(string sControlID, ControlType type) { id = sControlID; }

		public void AddView(string sViewName, bool bVisible, string sDataType, string sFormat, string sPrecision)
		{
			if (!views.Contains(sViewName))
				views.Add(sViewName);
		}

		public string GetControlValue(string sViewName)
		{
			string value;
			return values.TryGetValue(sViewName, out value) ? value : string.Empty;
		}

		public void SetControlValue(string sViewName, string sValue) { values[sViewName] = sValue; }

		public virtual void Clear() { values.Clear(); }

		public virtual void RenderAsXML(RenderType type, XmlNode parent)
		{
			XmlElement control = Append(parent, "c", id);
			foreach (string view in views)
				Append(control, "v", view).InnerText = GetControlValue(view);
		}

		public virtual void UpdateControlData(XmlNode node)
		{
			foreach (XmlElement view in node.SelectNodes("v"))
				SetControlValue(view.GetAttribute("n"), view.InnerText);
		}

		protected static XmlElement Append(XmlNode parent, string name, string n)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(name);
			element.SetAttribute("n", n);
			parent.AppendChild(element);
			return element;
		}
	}

	public class Edit : Control { }

	public class Check : Control
	{
		// The on / off state values only matter to a page the stand-in does not draw.
		public void SetContextValue(string sName, string sValue) { }
	}

	public class Combo : Control
	{
		readonly Dictionary<string, SortedDictionary<int, string>> lists = new Dictionary<string, SortedDictionary<int, string>>();

		public void AddListItem(string sViewName, int nIndex, string sText)
		{
			if (!lists.ContainsKey(sViewName))
				lists[sViewName] = new SortedDictionary<int, string>();
			lists[sViewName][nIndex] = sText;
		}

		public override void Clear()
		{
			base.Clear();
			lists.Clear();
		}

		public override void RenderAsXML(RenderType type, XmlNode parent)
		{
			base.RenderAsXML(type, parent);
			XmlNode control = parent.LastChild;
			foreach (KeyValuePair<string, SortedDictionary<int, string>> list in lists)
			{
				XmlElement items = Append(control, "l", list.Key);
				foreach (KeyValuePair<int, string> item in list.Value)
					Append(items, "i", item.Key.ToString()).InnerText = item.Value;
			}
		}
	}

	public class Multiline : Control
	{
		readonly List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();

		// Paging and column layout only matter to a page the stand-in does not draw.
		public void SetPageRowCount(int nRows) { }
		public void SetVisibleRowCount(int nRows) { }
		public void SetColumnProperties(string sViewName, string sProperty, string sValue) { }

		public int RowCount { get { return rows.Count; } }

		public string GetRowValue(int nRow, string sViewName)
		{
			string value;
			return rows[nRow].TryGetValue(sViewName, out value) ? value : string.Empty;
		}

		public void SetRowValue(int nRow, string sViewName, string sValue)
		{
			while (rows.Count <= nRow)
				rows.Add(new Dictionary<string, string>());
			rows[nRow][sViewName] = sValue;
		}

		public void SetRowCount(int nRows)
		{
			if (rows.Count > nRows)
				rows.RemoveRange(nRows, rows.Count - nRows);
		}

		public override void Clear() { rows.Clear(); }

		public override void RenderAsXML(RenderType type, XmlNode parent)
		{
			XmlElement control = Append(parent, "c", id);
			for (int row = 0; row < rows.Count; row++)
			{
				XmlElement rowElement = Append(control, "r", (row + 1).ToString());
				foreach (string view in views)
					Append(rowElement, "v", view).InnerText = GetRowValue(row, view);
			}
		}

		public override void UpdateControlData(XmlNode node)
		{
			rows.Clear();
			XmlNodeList posted = node.SelectNodes("r");
			for (int row = 0; row < posted.Count; row++)
				foreach (XmlElement view in posted[row].SelectNodes("v"))
					SetRowValue(row, view.GetAttribute("n"), view.InnerText);
		}
	}
}
