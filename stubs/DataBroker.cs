// Stand-in for the platform runtime's data broker. A link records the screen that subscribed
// it, the screen it launches and the subscribed items with our values at subscription time;
// the launched screen publishes values back, and Transfer(In) moves them into the subscribing
// screen's controls for the items that come back (all but the solicit-only, Out ones).
using System.Collections.Generic;

namespace Ramco.VW.RT.Web.Core
{
	public class DataBroker : IDataBroker
	{
		public class Link
		{
			public string Activity, ILBO, TargetActivity, TargetILBO;
			public readonly List<LinkItem> Items = new List<LinkItem>();
		}

		public class LinkItem
		{
			public string DataItem, ILBO, ControlID, ViewName, Value, Published;
			public FlowAttribute Flow;
		}

		readonly SessionManager session;

		internal DataBroker(SessionManager session) { this.session = session; }

		// Links in subscription order; a link's handle is its position, from 1.
		public List<Link> Links { get; } = new List<Link>();

		public long SubscribeLink(string sActivity, string sILBO, string sTargetActivity, string sTargetILBO, string sLinkID)
		{
			Links.Add(new Link { Activity = sActivity, ILBO = sILBO, TargetActivity = sTargetActivity, TargetILBO = sTargetILBO });
			return Links.Count;
		}

		public void SubscribeData(long nLinkInstance, string sDataItem, FlowAttribute flow, bool bMultiInstance, string sILBO, string sControlID, string sViewName)
		{
			Link link = Links[(int)nLinkInstance - 1];
			string value = session.FindILBO(link.Activity, sILBO).GetControl(sControlID).GetControlValue(sViewName);
			link.Items.Add(new LinkItem { DataItem = sDataItem, Flow = flow, ILBO = sILBO, ControlID = sControlID, ViewName = sViewName, Value = value });
		}

		// The launched screen's side: what it hands back for one of the link's items.
		public void Publish(long nLinkInstance, string sDataItem, string sValue)
		{
			foreach (LinkItem item in Links[(int)nLinkInstance - 1].Items)
				if (item.DataItem == sDataItem)
					item.Published = sValue;
		}

		public void Transfer(TransferDirection direction, string sActivity, string sILBO)
		{
			foreach (Link link in Links)
			{
				if (link.Activity != sActivity || link.ILBO != sILBO)
					continue;
				foreach (LinkItem item in link.Items)
				{
					if (item.Published == null || item.Flow == FlowAttribute.Out)
						continue;
					session.FindILBO(sActivity, item.ILBO).GetControl(item.ControlID).SetControlValue(item.ViewName, item.Published);
					item.Published = null;
				}
			}
		}
	}
}
