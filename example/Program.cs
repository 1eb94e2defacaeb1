// The host's part: opens a session, creates the activity, gets the screen and drives it.
// example.exe [--async] [posted-screen.xml] [task[@control][:details][=pick] ...]
// A help task's "=pick" plays the help screen: the value is published back for the link's
// two-way item, and the screen is opened again (PreProcess1) as the platform does on return.
using System;
using System.Linq;
using System.Xml;
using ims_athblkdncn;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.Web.Core;

/// <summary>
/// Console host that drives one screen through its preprocess steps, an optional posted screen and
/// a list of tasks, then prints the screen data and the session's messages.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		// "--async" anywhere in the arguments switches both preprocess step 3 and every task to
		// their Begin/End pairs.
		bool async = args.Contains("--async");
		// Only the first argument ending in ".xml" is the posted screen; any other one is run as a
		// task.
		string posted = args.FirstOrDefault(a => a.EndsWith(".xml"));
		SessionManager session = SessionManager.Open();
		// The activity is created after the session is opened because its base constructor
		// registers it with SessionManager.Current, and skips that when Current is null.
		IILBO screen = new activity().GetILBO("ath_blk_dncn");
		try
		{
			// The three preprocess steps run in order before any posted data or task. In async
			// mode only step 3 goes through Begin/End, with a request carrying an empty task,
			// control and details.
			screen.PreProcess1();
			screen.PreProcess2();
			if (async)
				screen.EndPreProcess3(screen.BeginPreProcess3(null, session.NewRequest(string.Empty, string.Empty, string.Empty)));
			else
				screen.PreProcess3();
			if (posted != null)
			{
				XmlDocument post = new XmlDocument();
				post.Load(posted);
				screen.UpdateScreenData(string.Empty, post.DocumentElement);
			}
			// Tasks run in argument order. An exception in one skips the rest but still falls
			// through to the screen dump below.
			foreach (string arg in args.Where(a => a != "--async" && a != posted))
				RunTask(session, screen, async, arg);
		}
		catch (Exception e)
		{
			// The exit code stays 0 even after an error.
			Console.WriteLine("error: " + e.Message);
		}

		XmlDocument output = new XmlDocument();
		// This runs outside the try block, so an exception here is not caught.
		screen.GetScreenData(string.Empty, output.AppendChild(output.CreateElement("screen")));
		using (XmlWriter writer = XmlWriter.Create(Console.Out, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			output.WriteTo(writer);
		Console.WriteLine();
		Console.WriteLine("messages: " + session.Messages.Entries.Count);
		session.Messages.Entries.ForEach(m => Console.WriteLine("  " + m));
		return 0;
	}

	static void RunTask(SessionManager session, IILBO screen, bool async, string arg)
	{
		// "=" is split off first, then ":", then "@", each into at most two parts, so later
		// separators stay in the value. For "tskhelp@btn1:row=42": task "tskhelp", control "btn1",
		// details "row", pick "42".
		string[] pick = arg.Split(new[] { '=' }, 2);
		string[] details = pick[0].Split(new[] { ':' }, 2);
		string[] control = details[0].Split(new[] { '@' }, 2);
		string task = control[0], controlID = control.Length > 1 ? control[1] : string.Empty, eventDetails = details.Length > 1 ? details[1] : string.Empty;
		// A link count above this after the task means the task subscribed a new link, which is
		// then printed.
		int links = session.Broker.Links.Count;
		bool result;
		string url;
		if (async)
		{
			IAsyncResult ar = screen.BeginPerformTask(null, session.NewRequest(task, controlID, eventDetails));
			result = screen.EndPerformTask(ar);
			VWAsyncResult vwResult = (VWAsyncResult)ar;
			// The target URL is empty when the async result carries no response state.
			url = vwResult.ResponseState == null ? string.Empty : vwResult.ResponseState.TargetURL;
		}
		else
			result = screen.PerformTask(controlID, task, eventDetails, out url);
		Console.WriteLine("task " + task + ": " + result + ", target " + url);
		if (session.Broker.Links.Count > links)
		{
			DataBroker.Link link = session.Broker.Links.Last();
			Console.WriteLine("  link to " + link.TargetActivity + "/" + link.TargetILBO + ": " + string.Join(", ", link.Items.Select(i => i.DataItem + "=" + i.Value)));
		}
		if (pick.Length < 2)
			return;
		DataBroker broker = session.Broker;
		// Link handles are positions from 1, so Links.Count is the handle of the newest link. The
		// pick value goes to each of its items that are not solicit-only (Out), including every
		// item sharing a data-item name.
		foreach (DataBroker.LinkItem item in broker.Links.Last().Items.Where(i => i.Flow != FlowAttribute.Out))
			broker.Publish(broker.Links.Count, item.DataItem, pick[1]);
		// Published values stay on the link items until DataBroker.Transfer(In) runs for this
		// activity and screen. Transfer copies them into the controls and clears them; the screen
		// is opened again here for that return.
		screen.PreProcess1();
	}
}
