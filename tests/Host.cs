// Test helper: does the host's part (session, activity, screen) and reads rendered screens.
using System;
using System.Xml;
using ims_athblkdncn;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.Web.Core;

/// <summary>
/// Open and OpenPosted replace HttpContext.Current through SessionManager.Open. Each call therefore
/// starts a new session, which screens created afterwards on this thread look up through
/// SessionManager.Current.
/// </summary>
static class Host
{
	/// <summary>
	/// Values the host posts, with one c element per control and one v per view. Grid rows carry
	/// views named by number. The link control's view holds "custledger", the key the link tests
	/// expect to be chosen.
	/// </summary>
	public const string Posted = @"<screen fc='txtbatch_no' ihsp='3' ivsp='4'><ci>
		<c n='txtbatch_no'><v n='txtbatch_no'>BDN-1</v></c>
		<c n='txtaccountcodehdr'><v n='txtaccountcodehdr'>4100-100</v></c>
		<c n='txtusagehdr'><v n='txtusagehdr'>SALES</v></c>
		<c n='txtscheme_code'><v n='txtscheme_code'>SCH-1</v></c>
		<c n='hdnguid'><v n='hdnguid'>G-1</v></c>
		<c n='hdnhid1'><v n='hdnhid1'>H-1</v></c>
		<c n='itk_select_link'><v n='itk_select_link_hv'>custledger</v></c>
		<c n='mlgrid'><r><v n='1'>CUST-1</v><v n='7'>1150.00</v></r><r><v n='1'>CUST-2</v><v n='7'>560.00</v></r></c>
		</ci></screen>";

	// Opens a session (with the given <screen> settings, else the shipped ones) and the screen.
	public static IILBO Open(out SessionManager session, string screenSettings = null)
	{
		session = SessionManager.Open();
		if (screenSettings != null)
			session.Settings.LoadXml("<platform><screen activity='ims_athblkdncn' ilbo='ath_blk_dncn' " + screenSettings + "</screen></platform>");
		return new activity().GetILBO("ath_blk_dncn");
	}

	public static IILBO OpenPosted(out SessionManager session, string screenSettings = null)
	{
		IILBO screen = Open(out session, screenSettings);
		screen.UpdateScreenData(string.Empty, Xml(Posted));
		return screen;
	}

	public static XmlElement Xml(string xml)
	{
		XmlDocument document = new XmlDocument();
		document.LoadXml(xml);
		return document.DocumentElement;
	}

	public static XmlElement Render(IILBO screen)
	{
		XmlElement root = Xml("<screen/>");
		screen.GetScreenData(string.Empty, root);
		return root;
	}

	public static string Value(XmlElement screen, string control)
	{
		// Looks up the view named like its control. A missing node makes InnerText throw
		// NullReferenceException.
		return screen.SelectSingleNode("ci/c[@n='" + control + "']/v[@n='" + control + "']").InnerText;
	}

	// Runs a task the way the host does, sync or async; returns the result and the target URL.
	public static bool Run(SessionManager session, IILBO screen, bool async, string task, string control, string details, out string url)
	{
		if (!async)
			return screen.PerformTask(control, task, details, out url);
		// A null callback is passed, so the async result's constructor invokes nothing. Creating
		// the request through the session also makes it the session's current request.
		IAsyncResult ar = screen.BeginPerformTask(null, session.NewRequest(task, control, details));
		bool result = screen.EndPerformTask(ar);
		VWAsyncResult completed = (VWAsyncResult)ar;
		// A result without response state gives an empty URL, so async callers get a string rather
		// than null, as the sync path gives in the default-path test.
		url = completed.ResponseState == null ? string.Empty : completed.ResponseState.TargetURL;
		return result;
	}
}
