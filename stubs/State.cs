// Stand-in for the platform runtime's request, response and async-result types.
// Every async call of the stand-in completes at once; the result carries the request it served.
using System;
using System.Threading;
using Ramco.VW.RT.State;

namespace Ramco.VW.RT.State
{
	public class VWRequestState
	{
		public string ServiceName { get; set; }
		public int TransactionScope { get; set; }
		public string TaskName { get; set; }
		public string EventName { get; set; }
		public string Control { get; set; }
		public string EventDetails { get; set; }
		public string TargetActivity { get; private set; }
		public string TargetILBO { get; private set; }

		public void SetTraversal(string sTargetActivity, string sTargetILBO, string sActivity, string sILBO)
		{
			TargetActivity = sTargetActivity;
			TargetILBO = sTargetILBO;
		}
	}

	public class VWResponseState
	{
		public string TargetURL { get; set; }
	}
}

namespace Ramco.VW.RT.AsyncResult
{
	public class VWAsyncResult : IAsyncResult
	{
		public VWAsyncResult(VWRequestState request, VWResponseState response, AsyncCallback cb)
		{
			AsyncState = request;
			ResponseState = response;
			if (cb != null)
				cb(this);
		}

		public object AsyncState { get; private set; }
		public VWResponseState ResponseState { get; private set; }
		public bool IsCompleted { get { return true; } }
		public bool CompletedSynchronously { get { return true; } }
		public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
	}
}
