/*
 * Runs the screen's tasks through Host.Run on both the sync and async paths. The cases are service
 * tasks for authorise and batch number, three help look-ups that open a help screen over a data
 * broker link, and a report task. Each test checks what it needs from this set: the last service
 * request's XML, the rendered page, the returned URL or the broker's single link. Host.OpenPosted
 * supplies batch BDN-1, account 4100-100 and two grid rows, which the expected values below rely
 * on.
 */
using System;
using System.Linq;
using System.Xml;
using Ramco.VW.RT.Web.Core;
using Xunit;

// Jobs 4-7: the service tasks, the help look-ups and the report, sync and async.
public class TaskTests
{
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Authorise_SendsHeaderAndGridThroughTheServiceAndBack(bool async)
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session);
		string url;
		// Host.Run takes the path flag, then the task name, a control name and a third string that
		// carries the report name at the report tests.
		Assert.True(Host.Run(session, screen, async, "cdcmainenauthortr", string.Empty, string.Empty, out url));
		XmlElement answer = Host.Xml(session.GetServiceExecutor().GetLastOutMTD());
		Assert.Equal("cdcblkautsrauthor", answer.GetAttribute("service"));
		Assert.Equal("BDN-1", answer.SelectSingleNode("segment[@n='_hseg']/item[@n='batch_no']").InnerText);
		// The grid goes out as one grid1mlout row per grid row, in grid order, next to the header
		// segment _hseg.
		Assert.Equal(new[] { "CUST-1", "CUST-2" }, answer.SelectNodes("segment[@n='grid1mlout']/row/item[@n='customer_code']").Cast<XmlNode>().Select(n => n.InnerText));
		XmlElement page = Host.Render(screen);
		Assert.Equal("BDN-1", Host.Value(page, "txtbatch_no"));
		// After the round trip, column 7 of the second grid row must read 560.00.
		Assert.Equal("560.00", page.SelectSingleNode("ci/c[@n='mlgrid']/r[2]/v[@n='7']").InnerText);
		Assert.Equal("TRANS", session.GetContextObject().GetContextValue("SCT_LASTTASK_TYPE"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BatchNumber_SendsTheHeaderAndLeavesTheGridAsPosted(bool async)
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session);
		string url;
		Assert.True(Host.Run(session, screen, async, "cdcmainenbatchnui", string.Empty, string.Empty, out url));
		XmlElement answer = Host.Xml(session.GetServiceExecutor().GetLastOutMTD());
		Assert.Equal("BDN-1", answer.SelectSingleNode("segment[@n='_hseg']/item[@n='batch_no']").InnerText);
		// Only the header is sent, with no grid segment, and the grid still renders both posted
		// rows.
		Assert.Null(answer.SelectSingleNode("segment[@n='grid1mlout']"));
		Assert.Equal(2, Host.Render(screen).SelectNodes("ci/c[@n='mlgrid']/r").Count);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void UnknownTask_DoesNothingAndSucceeds(bool async)
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		string url;
		Assert.True(Host.Run(session, screen, async, "nosuchtask", string.Empty, string.Empty, out url));
		// An unknown task must succeed with no URL, where null also counts as empty, and log no
		// message.
		Assert.Empty(url ?? string.Empty);
		Assert.Empty(session.Messages.Entries);
	}

	[Theory]
	[InlineData("cdcmainenaccouthp", "asopcoaaddcoa_asopcoahlpcoajv.htm", "accountcodeml", "txtaccountcodehdr", false)]
	[InlineData("cdcmainenbatchnhp", "ims_cdcnadddcn_selectdrcrnote.htm", "batchno", "txtbatch_no", true)]
	[InlineData("cdcmainenusagehhp", "ard_1addaddlac_ard_1addhlpusg.htm", "usageid", "txtusagehdr", false)]
	public void Help_LaunchesTheHelpScreenAndOnlyTheTwoWayItemComesBack(string task, string helpUrl, string twoWay, string control, bool async)
	{
		// Both paths run for every case, so the async flag only picks which path goes first; each
		// pass opens its own session.
		foreach (bool path in new[] { async, !async })
		{
			SessionManager session;
			IILBO screen = Host.OpenPosted(out session);
			string url;
			Assert.True(Host.Run(session, screen, path, task, control, string.Empty, out url));
			Assert.Equal(helpUrl, url);
			// Exactly one broker link is expected, with the screen's guid G-1 in its guid item.
			DataBroker.Link link = session.Broker.Links.Single();
			Assert.Equal("G-1", link.Items.Single(i => i.DataItem == "guid").Value);

			// The help screen publishes every item; the pick lands only in the two-way item.
			foreach (DataBroker.LinkItem item in link.Items)
				session.Broker.Publish(1, item.DataItem, "PICKED");
			Assert.True(screen.PreProcess1());
			XmlElement page = Host.Render(screen);
			Assert.Equal("PICKED", Host.Value(page, control));
			// The hidden guid keeps G-1 because its item flows out only; the one item whose flow
			// is not Out is the two-way item named by the case.
			Assert.Equal("G-1", Host.Value(page, "hdnguid"));
			Assert.Equal(new[] { twoWay }, link.Items.Where(i => i.Flow != FlowAttribute.Out).Select(i => i.DataItem));
			Assert.Equal("HELP", session.GetContextObject().GetContextValue("SCT_LASTTASK_TYPE"));
		}
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Report_FillsTheReportControlsAndLaunchesTheReportScreen(bool async)
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session);
		string url;
		// The report name goes in the third argument; the report id, path and parameter string are
		// then expected in their controls.
		Assert.True(Host.Run(session, screen, async, "tskstdezreport", string.Empty, "batchnotes", out url));
		Assert.Equal("ezreports_ezreports.htm", url);
		Assert.Equal("NCDCN_BATCHNOTES", screen.GetControl("txtreportid").GetControlValue("txtreportid"));
		Assert.Equal("reports/ncdcn/batchnotes.rpt", screen.GetControl("txtreportpath").GetControlValue("txtreportpath"));
		// The parameter string joins control=value pairs with &, and the empty due date still
		// appears as txtduedate=.
		Assert.Equal("txtbatch_no=BDN-1&txtaccountcodehdr=4100-100&txtduedate=", screen.GetControl("txtreportparamvalue").GetControlValue("txtreportparamvalue"));
		// The link's items must hold the id, the parameter string and the path, in that order.
		Assert.Equal(new[] { "NCDCN_BATCHNOTES", "txtbatch_no=BDN-1&txtaccountcodehdr=4100-100&txtduedate=", "reports/ncdcn/batchnotes.rpt" },
			session.Broker.Links.Single().Items.Select(i => i.Value));
	}

	[Fact]
	public void Report_UnknownReportFailsOnBothPaths()
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		string url;
		// The sync path returns false while the async path throws, and each logs ILBO0009.
		Assert.False(screen.PerformTask(string.Empty, "tskstdezreport", "nosuchreport", out url));
		Assert.ThrowsAny<Exception>(() => screen.BeginPerformTask(null, session.NewRequest("tskstdezreport", string.Empty, "nosuchreport")));
		Assert.Equal(new[] { "ILBO0009", "ILBO0009" }, session.Messages.Entries.ConvertAll(m => m.Substring(0, 8)));
	}
}
