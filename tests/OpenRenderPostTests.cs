/*
 * Checks that an opened screen sets its context, runs its fetch on both the sync and async paths,
 * renders page XML and per-task data, refuses any non-empty tab name, and reads posted XML back.
 * Each test opens its own screen and gets its own session through the out parameter. That way the
 * session's message list and last service request belong to that test alone. Render and post-back
 * tests use Host.OpenPosted, whose posted state supplies batch BDN-1 and two grid rows.
 */
using System;
using System.Xml;
using Ramco.VW.RT.Web.Core;
using Xunit;

// Jobs 1-3: open, render, post back.
public class OpenRenderPostTests
{
	[Fact]
	public void Open_BuildsScreenAndRunsFetchSyncAndAsync()
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		Assert.Equal("ath_blk_dncn", screen.GetContextValue("ICT_ILBOCODE"));
		Assert.True(screen.PreProcess1());
		Assert.True(screen.PreProcess2());
		Assert.True(screen.PreProcess3());
		Assert.Contains("service=\"cdcblkautsrfet\"", session.GetServiceExecutor().GetLastOutMTD());
		// A fresh screen and session are opened so that the last request checked below comes from
		// the async path and not from the sync PreProcess3 above.
		screen = Host.Open(out session);
		Assert.True(screen.EndPreProcess3(screen.BeginPreProcess3(null, session.NewRequest(string.Empty, string.Empty, string.Empty))));
		Assert.Contains("service=\"cdcblkautsrfet\"", session.GetServiceExecutor().GetLastOutMTD());
	}

	[Fact]
	public void BeginPreProcess2_HasNoInitialisationTasks()
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		// The async second step is expected to throw, and the failure must be logged as the
		// session's first message with code ILBO0012.
		Assert.ThrowsAny<Exception>(() => screen.BeginPreProcess2(null, session.NewRequest(string.Empty, string.Empty, string.Empty)));
		Assert.StartsWith("ILBO0012", session.Messages.Entries[0]);
	}

	[Fact]
	public void Render_WritesEveryNodeAndTaskDataAndPage()
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session);
		XmlElement page = Host.Render(screen);
		foreach (string node in new[] { "ii", "dti", "ci", "st" })
			Assert.NotNull(page.SelectSingleNode(node));
		// Exactly six grid views must render with visible='n'.
		Assert.Equal(6, page.SelectNodes("st/mlgrid/views/vw[@visible='n']").Count);
		Assert.Equal("BDN-1", Host.Value(page, "txtbatch_no"));
		Assert.Equal("ims_athblkdncn_ath_blk_dncn.htm", screen.GetDisplayURL(string.Empty));

		XmlElement authorise = Host.Xml("<t/>"), batch = Host.Xml("<t/>"), help = Host.Xml("<t/>");
		// The authorise task is named in upper case and must still get the invoice-format check
		// box. The batch-number task leaves that box out but carries both grid rows. The account
		// help task carries only the account code control.
		screen.GetTaskData(string.Empty, "CDCMAINENAUTHORTR", authorise);
		screen.GetTaskData(string.Empty, "cdcmainenbatchnui", batch);
		screen.GetTaskData(string.Empty, "cdcmainenaccouthp", help);
		Assert.NotNull(authorise.SelectSingleNode("ci/c[@n='chksbinvoiceformat']"));
		Assert.Null(batch.SelectSingleNode("ci/c[@n='chksbinvoiceformat']"));
		Assert.Equal(2, batch.SelectNodes("ci/c[@n='mlgrid']/r").Count);
		Assert.Equal("txtaccountcodehdr", ((XmlElement)help.SelectSingleNode("ci/c")).GetAttribute("n"));
		Assert.Equal(1, help.SelectNodes("ci/c").Count);
	}

	[Fact]
	public void Render_RejectsOtherTabs()
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		Assert.ThrowsAny<Exception>(() => screen.GetScreenData("tab1", Host.Xml("<s/>")));
		Assert.ThrowsAny<Exception>(() => screen.GetTaskData("tab1", "cdcmainenbatchnui", Host.Xml("<s/>")));
		Assert.ThrowsAny<Exception>(() => screen.GetDisplayURL("tab1"));
		// Each of the three calls logs its own code in call order; ConvertAll keeps the first
		// eight characters of each entry, the length of a code.
		Assert.Equal(new[] { "ILBO0016", "ILBO0017", "ILBO0018" }, session.Messages.Entries.ConvertAll(m => m.Substring(0, 8)));
	}

	[Fact]
	public void PostBack_ReadsFocusScrollAndControlsBack()
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session);
		XmlElement page = Host.Render(screen);
		// Focus and horizontal scroll come out as 3 on the rendered ii element, yet the context
		// value still reads 0.
		Assert.Equal("txtbatch_no", ((XmlElement)page.SelectSingleNode("ii")).GetAttribute("fc"));
		Assert.Equal("3", ((XmlElement)page.SelectSingleNode("ii")).GetAttribute("ihsp"));
		Assert.Equal("0", screen.GetContextValue("ICT_ILBOHSP"));

		// What GetScreenData renders under ci posts back into a fresh screen unchanged.
		IILBO other = Host.Open(out session);
		page.SetAttribute("fc", "txtbatch_no");
		page.SetAttribute("ihsp", "0");
		page.SetAttribute("ivsp", "0");
		XmlNode ci = page.SelectSingleNode("ci");
		// PrependChild on a node already in the tree moves it, so ci becomes the page's first
		// child, ahead of ii, dti and st.
		page.PrependChild(ci);
		other.UpdateScreenData(string.Empty, page);
		Assert.Equal(ci.OuterXml, Host.Render(other).SelectSingleNode("ci").OuterXml);
	}

	[Theory]
	[InlineData("", "<screen fc='a' ihsp='0' ivsp='0'><ci><c n='nosuch'/></ci></screen>")]
	[InlineData("", "<screen><ci/></screen>")]
	[InlineData("tab1", "<screen><ci/></screen>")]
	public void PostBack_FailsOnUnknownControlMissingFocusOrOtherTab(string tab, string posted)
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		Assert.ThrowsAny<Exception>(() => screen.UpdateScreenData(tab, Host.Xml(posted)));
		Assert.StartsWith("ILBO0010", session.Messages.Entries[0]);
	}
}
