// Stand-in for the platform runtime's session: one context, one message list, one data broker,
// one screen launcher and one service executor per session, and the activities the host
// created in it. Open() does the host's part of starting a session in an HttpContext.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.State;

namespace Ramco.VW.RT.Web.Core
{
	public class SessionManager : ISessionManager
	{
		readonly Context context = new Context();
		readonly List<CActivity> activities = new List<CActivity>();
		readonly ScreenLauncher launcher = new ScreenLauncher();
		readonly ServiceExecutor executor;

		public SessionManager()
		{
			Broker = new DataBroker(this);
			executor = new ServiceExecutor(this);
			Settings = new XmlDocument();
			Settings.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform.xml"));
		}

		public MessageList Messages { get; } = new MessageList();
		public DataBroker Broker { get; private set; }
		// Platform metadata of the screens (stubs/platform.xml).
		public XmlDocument Settings { get; set; }
		// The request the host is serving now.
		public VWRequestState Request { get; private set; }

		public static SessionManager Current
		{
			get { return HttpContext.Current?.Session?["SessionManager"] as SessionManager; }
		}

		// Opens a request context on this thread whose session holds a new session manager.
		public static SessionManager Open()
		{
			HttpContext http = new HttpContext(new HttpRequest(string.Empty, "http://localhost/", string.Empty), new HttpResponse(TextWriter.Null));
			SessionStateUtility.AddHttpSessionStateToContext(http, new HttpSessionStateContainer("session", new SessionStateItemCollection(),
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			HttpContext.Current = http;
			SessionManager session = new SessionManager();
			http.Session["SessionManager"] = session;
			return session;
		}

		public VWRequestState NewRequest(string sTaskName, string sControlID, string sEventDetails)
		{
			Request = new VWRequestState { TaskName = sTaskName, EventName = sTaskName, Control = sControlID, EventDetails = sEventDetails };
			return Request;
		}

		internal void AddActivity(CActivity activity) { activities.Add(activity); }

		internal IILBO FindILBO(string sActivity, string sILBO)
		{
			CActivity activity = activities.LastOrDefault(a => a.ActivityName == sActivity);
			if (activity == null)
				throw new Exception("No activity " + sActivity + " in this session");
			return activity.GetILBO(sILBO);
		}

		public IContext GetContextObject() { return context; }
		public IMessage GetMessageObject() { return Messages; }
		public IDataBroker GetDataBroker() { return Broker; }
		public IScreenObjectLauncher GetScreenObjectLauncher() { return launcher; }
		public IServiceExecutor GetServiceExecutor() { return executor; }
		public object GetAuthorizedInfoObject() { return context; }

		public IAsyncResult SetAsyncCompleted(VWResponseState response)
		{
			return new VWAsyncResult(Request, response, null);
		}
	}

	// The session's context, holding what the login put there.
	public class Context : IContext, IReportManager
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>
		{
			{ "SCT_LOGINLANGID", "1" },
			{ "SCT_PAMT_PRECISION", "2" },
			{ "SCT_ITKPR_1_PRECISION", "2" }, { "SCT_ITKPR_2_PRECISION", "2" },
			{ "SCT_ITKPR_3_PRECISION", "2" }, { "SCT_ITKPR_4_PRECISION", "2" },
			{ "SCT_ITKPR_G1_PRECISION", "2" }, { "SCT_ITKPR_G2_PRECISION", "2" },
		};

		public object GetContextValue(string sContextName)
		{
			object value;
			return values.TryGetValue(sContextName, out value) ? value : null;
		}

		public void SetContextValue(string sContextName, object sContextValue) { values[sContextName] = sContextValue; }
	}

	public class MessageList : IMessage
	{
		public List<string> Entries { get; } = new List<string>();

		public void AddMessage(string sErrNumber, string sErrMessage, string sMethod, string sSource, string sSeverity)
		{
			Entries.Add(sErrNumber + ": " + sErrMessage + " [" + sMethod + "]");
		}
	}

	// Builds the target screen's URL the way the screen names its own page.
	public class ScreenLauncher : IScreenObjectLauncher
	{
		public string LaunchScreenObject(string sTargetActivity, string sTargetILBO, string sActivity, string sILBO, string sControlID)
		{
			return sTargetActivity + "_" + sTargetILBO + ".htm";
		}

		public IAsyncResult BeginLaunchScreenObject(AsyncCallback cb, VWRequestState reqState)
		{
			return new VWAsyncResult(reqState, new VWResponseState(), cb);
		}

		public string EndLaunchScreenObject(IAsyncResult ar)
		{
			VWRequestState request = (VWRequestState)ar.AsyncState;
			return LaunchScreenObject(request.TargetActivity, request.TargetILBO, null, null, request.Control);
		}
	}
}
