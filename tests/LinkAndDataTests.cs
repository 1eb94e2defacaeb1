/*
 * Drives the ath_blk_dncn screen of the ims_athblkdncn activity through its screen and activity
 * methods with xUnit. Each test first opens a fresh session on the current thread, through Host or
 * SessionManager.Open, and only then creates screens. The checks cover task results and target
 * URLs, context values, the XML the screen renders and the session's message list, whose entries
 * begin with the message number followed by a colon. Screen settings passed to Host replace the
 * shipped ones, which lets a test switch off links, extensions and callouts.
 */
using System;
using System.Reflection;
using System.Xml;
using ims_athblkdncn;
using Ramco.VW.RT.Web.Core;
using Xunit;

// Jobs 8-12: link tasks, data for other screens, reset, context values, screen instances.
public class LinkAndDataTests
{
	/// <summary>
	/// Leaves the screen start tag with only its activity, its ilbo and an empty callout attribute,
	/// so no link or extension settings exist. The trailing '&gt;' closes the tag that Host.Open
	/// leaves open.
	/// </summary>
	const string Nothing = "callout=''>";

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LinkTasks_RunTheChosenLinkAndTheControlExtension(bool async)
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session);
		string url;
		// The posted link view chose "custledger". The session's launcher builds the expected URL
		// as target activity, underscore, target ILBO and ".htm".
		Assert.True(Host.Run(session, screen, async, "tskstdlink", string.Empty, string.Empty, out url));
		Assert.Equal("ims_custledger_ledgerview.htm", url);
		Assert.Equal("custledger", screen.GetContextValue("ICT_DYNAMIC_EVENTNAME"));
		// A control extension task needs the control that owns the extension. txtaccountcodehdr
		// has one, while txtbatch_no in the next test has none, so that task returns false.
		Assert.True(Host.Run(session, screen, async, "tskstdclink", "txtaccountcodehdr", string.Empty, out url));
		Assert.Equal("ims_acctbal_acctbalview.htm", url);
		Assert.Equal("acctbalance", screen.GetContextValue("ICT_CONTROLEXT_LINKID"));
	}

	[Fact]
	public void LinkTasks_ScreenListsLinksAndExtensionsAndHandsTaskDataOn()
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		XmlElement page = Host.Render(screen);
		// The link list is rendered as two views of one control, with captions under
		// itk_select_link and keys under itk_select_link_hv, matched by item number.
		Assert.Equal("Customer Ledger", page.SelectSingleNode("ci/c[@n='itk_select_link']/l[@n='itk_select_link']/i[@n='1']").InnerText);
		Assert.Equal("custledger", page.SelectSingleNode("ci/c[@n='itk_select_link']/l[@n='itk_select_link_hv']/i[@n='1']").InnerText);
		Assert.NotNull(page.SelectSingleNode("dlink/links/link[@key='custledger']"));
		Assert.NotNull(page.SelectSingleNode("controlextensions/extension[@control='txtaccountcodehdr']"));
		XmlElement task = Host.Xml("<t/>");
		screen.GetTaskData(string.Empty, "tskstdclink", task);
		Assert.NotNull(task.SelectSingleNode("ci/c[@n='txtaccountcodehdr']"));
		string url;
		Assert.False(screen.PerformTask("txtbatch_no", "tskstdclink", string.Empty, out url));
	}

	[Fact]
	public void LinkTasks_NothingConfiguredTakesTheDefaultPath()
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session, Nothing);
		string url;
		Assert.True(screen.PerformTask(string.Empty, "tskstdlink", string.Empty, out url));
		Assert.Empty(url);
		// Even with nothing configured, both tasks succeed and give an empty URL, not null.
		Assert.True(screen.PerformTask("txtaccountcodehdr", "tskstdclink", string.Empty, out url));
		Assert.Empty(url);
		XmlElement page = Host.Render(screen);
		Assert.Null(page.SelectSingleNode("dlink"));
		Assert.Null(page.SelectSingleNode("controlextensions"));
		Assert.Null(page.SelectSingleNode("ci/c[@n='itk_select_link']/l"));
		// Data items for a link that is not configured are not kept. The set is dropped, the read
		// gives an empty string and the count is zero.
		screen.SetDataItem("lnk", "item", 1, "v");
		Assert.Equal(string.Empty, screen.GetDataItem("lnk", "item", 1));
		Assert.Equal(0, screen.GetDataItemInstances("lnk", "item"));
	}

	[Theory]
	[InlineData("ny", true)]
	[InlineData("yn", false)]
	public void CalloutFlags_ClientExtensionAddsCalloutAndMissingActivityExtensionIsSkipped(string flags, bool callout)
	{
		SessionManager session;
		// The first flag character governs the activity extension and the second the client
		// callout. "ny" renders a callout element. "yn" asks for an activity extension that no
		// resolver supplies in this test, and still no message is logged.
		IILBO screen = Host.Open(out session, "callout='" + flags + "'>");
		Assert.True(screen.PreProcess3());
		Assert.Equal(callout, Host.Render(screen).SelectSingleNode("callout") != null);
		Assert.Empty(session.Messages.Entries);
	}

	[Fact]
	public void CalloutFlags_ActivityExtensionHooksRunAfterViewsAndControlsAreSetUp()
	{
		// Maps the assembly name "ims_athblkdncn_" to the assembly holding the extension class and
		// returns null for any other name, so other resolutions go on as before.
		ResolveEventHandler extension = (sender, e) => new AssemblyName(e.Name).Name == "ims_athblkdncn_" ? typeof(ims_athblkdncn_.ath_blk_dncn).Assembly : null;
		AppDomain.CurrentDomain.AssemblyResolve += extension;
		try
		{
			SessionManager session;
			IILBO screen = Host.Open(out session, "callout='yn'>");
			Assert.Equal("Constructor_Start AddViewInfo_End Constructor_After_AddViewInfo InitializeControls_End Constructor_After_InitializeControls Constructor_End ", screen.GetContextValue("hooks"));
		}
		finally
		{
			// The handler is AppDomain-wide, so removing it in finally keeps the extension
			// unresolvable for the other tests, which expect it to be missing.
			AppDomain.CurrentDomain.AssemblyResolve -= extension;
		}
	}

	[Fact]
	public void Data_ItemsSetForOtherScreensReadBackAndControlsAreFound()
	{
		SessionManager session;
		IILBO screen = Host.OpenPosted(out session);
		screen.SetDataItem("custledger", "customer", 1, "CUST-1");
		screen.SetDataItem("custledger", "customer", 2, "CUST-2");
		Assert.Equal("CUST-2", screen.GetDataItem("custledger", "customer", 2));
		// Instances 1 and 2 were set, so the count is 2.
		Assert.Equal(2, screen.GetDataItemInstances("custledger", "customer"));
		// The id is given in upper case and still finds txtbatch_no, so the control lookup ignores
		// case.
		Assert.Equal("BDN-1", screen.GetControl("TXTBATCH_NO").GetControlValue("txtbatch_no"));
		Assert.Null(screen.GetVariable("anything"));
		Assert.ThrowsAny<Exception>(() => screen.GetControl("nosuch"));
		// The failed lookup is the first message logged in this session.
		Assert.StartsWith("ILBO0004", session.Messages.Entries[0]);
	}

	[Fact]
	public void Reset_ClearsControlsAndDisposeDropsTheScreen()
	{
		// No session variable is kept, because the activity and screen need only
		// HttpContext.Current to be set.
		SessionManager.Open();
		activity act = new activity();
		IILBO screen = act.GetILBO("ath_blk_dncn");
		screen.UpdateScreenData(string.Empty, Host.Xml(Host.Posted));
		screen.ResetControls();
		Assert.Equal(string.Empty, screen.GetControl("txtbatch_no").GetControlValue("txtbatch_no"));
		Assert.Empty(Host.Render(screen).SelectNodes("ci/c[@n='mlgrid']/r"));
		act.DisposeILBO("ath_blk_dncn");
		// Disposing an already disposed screen is accepted, and the next GetILBO builds a new
		// instance.
		act.DisposeILBO("ath_blk_dncn");
		Assert.NotSame(screen, act.GetILBO("ath_blk_dncn"));
		IILBO row = act.GetILBOEx("ath_blk_dncn", 1);
		act.DisposeILBOEx("ath_blk_dncn", 1);
		Assert.NotSame(row, act.GetILBOEx("ath_blk_dncn", 1));
		// Index 5 was never created, so disposing it throws.
		Assert.ThrowsAny<Exception>(() => act.DisposeILBOEx("ath_blk_dncn", 5));
	}

	[Fact]
	public void Context_ScreenKeepsThreeNamesInHiddenControlsAndActivityItsOwn()
	{
		SessionManager session;
		IILBO screen = Host.Open(out session);
		screen.SetContextValue("ICT_PARENTOU", "OU-7");
		screen.SetContextValue("ICT_ANY", 5);
		// ICT_PARENTOU is kept in the hidden control rvwrt_cctxt_ou and read back from it. ICT_ANY
		// keeps the integer as given, and a name never set gives null.
		Assert.Equal("OU-7", screen.GetControl("rvwrt_cctxt_ou").GetControlValue("rvwrt_cctxt_ou"));
		Assert.Equal("OU-7", screen.GetContextValue("ICT_PARENTOU"));
		Assert.Equal(5, screen.GetContextValue("ICT_ANY"));
		Assert.Null(screen.GetContextValue("ICT_NEVER_SET"));
		// Setting ICT_LAUNCHINGOU to an integer throws and logs ILBO0015.
		Assert.ThrowsAny<Exception>(() => screen.SetContextValue("ICT_LAUNCHINGOU", 5));

		activity act = new activity();
		act.SetContextValue("name", "one");
		Assert.Equal("one", act.GetContextValue("name"));
		// Unlike the screen, the activity throws for an unknown name and logs Act0003. The
		// expected message order shows the screen's failure was logged first.
		Assert.ThrowsAny<Exception>(() => act.GetContextValue("unknown"));
		Assert.Equal(new[] { "ILBO0015", "Act0003" }, session.Messages.Entries.ConvertAll(m => m.Split(':')[0]));
	}

	[Fact]
	public void Instances_OneSharedScreenAndOnePerRowIndex()
	{
		SessionManager.Open();
		activity act = new activity();
		// GetILBO returns one shared instance per name, and GetILBOEx returns one instance per row
		// index, separate from the shared one.
		Assert.Same(act.GetILBO("ath_blk_dncn"), act.GetILBO("ath_blk_dncn"));
		Assert.Same(act.GetILBOEx("ath_blk_dncn", 2), act.GetILBOEx("ath_blk_dncn", 2));
		Assert.NotSame(act.GetILBOEx("ath_blk_dncn", 1), act.GetILBOEx("ath_blk_dncn", 2));
		Assert.NotSame(act.GetILBO("ath_blk_dncn"), act.GetILBOEx("ath_blk_dncn", 1));
		Assert.ThrowsAny<Exception>(() => act.GetILBO("nosuch"));
		// An unknown screen name throws and logs Act0001 as the session's first message.
		Assert.StartsWith("Act0001", SessionManager.Current.Messages.Entries[0]);
	}
}
