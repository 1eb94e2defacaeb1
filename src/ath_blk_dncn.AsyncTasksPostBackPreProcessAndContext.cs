/*
 * Runs one screen's server-side request cycle: loading it through the PreProcess steps, applying
 * posted control data in UpdateScreenData, and running its tasks as Begin/End pairs that call a
 * service, open a help or report screen through the data broker, or run a control-extension or
 * dynamic link. Every method reaches session services through the ISessionManager stored under
 * "SessionManager" in the ASP.NET session. Screen context lives in htContextItems, except for
 * three parent and launch names that live in hidden controls. When bActEx is set, an extension
 * object gets start, middle, end and error hooks with ref access to this shared state, so it can
 * change it. When iEDKEIExists is set, steps, tasks and control names this class does not handle
 * go to the base class instead of failing.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Core;

namespace ims_athblkdncn
{
  internal sealed partial class ath_blk_dncn : CILBO
  {
    /// <summary>
    /// Starts the task named by reqState.TaskName and returns its pending result. EndPerformTask
    /// switches on the same name, so a case added here needs a matching case there. Each case
    /// records its kind (LINK, TRANS, UI or HELP) in SCT_LASTTASK_TYPE before doing anything else.
    /// The three local strings receive the report id, parameter value and path from
    /// PopulateReportParameter.
    /// </summary>
    public override IAsyncResult BeginPerformTask(AsyncCallback cb, VWRequestState reqState)
    {
      string sReportID = string.Empty;
      string sParamValue = string.Empty;
      string sReportPath = string.Empty;
      try
      {
        // The extension sees the request first and gets htContextItems by ref, so it can change
        // the context before the case below runs.
        if (this.bActEx)
          this.objActEx.BeginPerformTask_Start(cb, reqState, ref this.htContextItems);
        // Both link markers are cleared on entry so a value left by an earlier link task is not
        // read by this one; EndPerformTask clears them again.
        if (this.bCE)
          this.SetContextValue("ICT_CONTROLEXT_LINKID", string.Empty);
        if (this.bLink)
          this.SetContextValue("ICT_DYNAMIC_EVENTNAME", string.Empty);
        // The cast assumes the session holds an ISessionManager under this key; if the entry is
        // missing, the next line throws, and the catch records and rethrows it.
        ISessionManager soSessionObject = (ISessionManager) HttpContext.Current.Session["SessionManager"];
        IDataBroker dataBroker = soSessionObject.GetDataBroker();
        IScreenObjectLauncher soLauncher = soSessionObject.GetScreenObjectLauncher();
        IMessage soMessage = soSessionObject.GetMessageObject();
        IReportManager soReportObject = (IReportManager) soSessionObject.GetContextObject();
        IContext soContext = soSessionObject.GetContextObject();
        switch (reqState.TaskName)
        {
          // Report task: the three report controls are filled from PopulateReportParameter and
          // then subscribed as Out data on the report link, and the traversal names the same
          // component and screen as that link.
          case "tskstdezreport":
            soContext.SetContextValue("SCT_LASTTASK_TYPE", "LINK");
            // SubscribeLink returns the link handle that every SubscribeData call in this case
            // must be given.
            long reportLink = dataBroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "ezreports", "ezreports", "12429");
            this.oReportCtrl.PopulateReportParameter(this, "NCDCN", "ims_athblkdncn", "ath_blk_dncn", reqState.EventDetails, out sReportID, out sParamValue, out sReportPath);
            this.m_contxtreportid.SetControlValue("txtreportid", sReportID);
            this.m_contxtreportparamvalue.SetControlValue("txtreportparamvalue", sParamValue);
            this.m_contxtreportpath.SetControlValue("txtreportpath", sReportPath);
            dataBroker.SubscribeData(reportLink, "reportid", FlowAttribute.Out, false, "ath_blk_dncn", "txtreportid", "txtreportid");
            dataBroker.SubscribeData(reportLink, "reportparamvalue", FlowAttribute.Out, false, "ath_blk_dncn", "txtreportparamvalue", "txtreportparamvalue");
            dataBroker.SubscribeData(reportLink, "reportpath", FlowAttribute.Out, false, "ath_blk_dncn", "txtreportpath", "txtreportpath");
            reqState.SetTraversal("ezreports", "ezreports", "ims_athblkdncn", "ath_blk_dncn");
            // The launch is finished by EndLaunchScreenObject in EndPerformTask, which puts the
            // target URL on the response state.
            return soLauncher.BeginLaunchScreenObject(cb, reqState);
          // The transaction and UI tasks differ only in the service they name and the task kind
          // they record. Both run the After_Context and then the Before_ExecuteService hook, then
          // start the service with TransactionScope 0; the initial fetch in BeginPreProcess3 uses
          // 2.
          case "cdcmainenauthortr":
            soContext.SetContextValue("SCT_LASTTASK_TYPE", "TRANS");
            if (this.bActEx)
              this.objActEx.BeginPerformTask_After_Context(cb, reqState, ref this.htContextItems, ref soContext, ref soSessionObject, ref soMessage, ref soLauncher, ref dataBroker);
            if (this.bActEx)
              this.objActEx.BeginPerformTask_Before_ExecuteService(cb, reqState, ref this.htContextItems, ref soContext, ref soSessionObject, ref soMessage, ref soLauncher, ref dataBroker);
            // The service is chosen only through reqState, so ServiceName and TransactionScope
            // have to be set before BeginExecuteService is called.
            reqState.ServiceName = "cdcblkautsrauthor";
            reqState.TransactionScope = 0;
            return this.BeginExecuteService(cb, reqState);
          case "cdcmainenbatchnui":
            soContext.SetContextValue("SCT_LASTTASK_TYPE", "UI");
            if (this.bActEx)
              this.objActEx.BeginPerformTask_After_Context(cb, reqState, ref this.htContextItems, ref soContext, ref soSessionObject, ref soMessage, ref soLauncher, ref dataBroker);
            if (this.bActEx)
              this.objActEx.BeginPerformTask_Before_ExecuteService(cb, reqState, ref this.htContextItems, ref soContext, ref soSessionObject, ref soMessage, ref soLauncher, ref dataBroker);
            reqState.ServiceName = "cdcblkautsrbatchn";
            reqState.TransactionScope = 0;
            return this.BeginExecuteService(cb, reqState);
          // Account help: the account code is two-way (Display): it is sent to the help screen and
          // the picked code comes back; the guid, hidden, OU and timestamp controls are Out fields
          // for the help screen only. The traversal must name the same component and screen as the
          // link.
          case "cdcmainenaccouthp":
            soContext.SetContextValue("SCT_LASTTASK_TYPE", "HELP");
            long accountHelpLink = dataBroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "asopcoaaddcoa", "asopcoahlpcoajv", "336607");
            dataBroker.SubscribeData(accountHelpLink, "accountcodeml", FlowAttribute.Display, false, "ath_blk_dncn", "txtaccountcodehdr", "txtaccountcodehdr");
            dataBroker.SubscribeData(accountHelpLink, "guid", FlowAttribute.Out, false, "ath_blk_dncn", "hdnguid", "hdnguid");
            dataBroker.SubscribeData(accountHelpLink, "hidden_control1", FlowAttribute.Out, false, "ath_blk_dncn", "hdnhid1", "hdnhid1");
            dataBroker.SubscribeData(accountHelpLink, "hidden_control2", FlowAttribute.Out, false, "ath_blk_dncn", "hdnhid2", "hdnhid2");
            dataBroker.SubscribeData(accountHelpLink, "ouinstid", FlowAttribute.Out, false, "ath_blk_dncn", "hdnouid", "hdnouid");
            dataBroker.SubscribeData(accountHelpLink, "timestamp", FlowAttribute.Out, false, "ath_blk_dncn", "hdntimestamp", "hdntimestamp");
            reqState.SetTraversal("asopcoaaddcoa", "asopcoahlpcoajv", "ims_athblkdncn", "ath_blk_dncn");
            return soLauncher.BeginLaunchScreenObject(cb, reqState);
          // Batch help: the batch number is two-way (Display) and comes back; the scheme code, like
          // the other Out fields, only goes to the help screen.
          case "cdcmainenbatchnhp":
            soContext.SetContextValue("SCT_LASTTASK_TYPE", "HELP");
            long batchHelpLink = dataBroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "ims_cdcnadddcn", "selectdrcrnote", "335058");
            dataBroker.SubscribeData(batchHelpLink, "batchno", FlowAttribute.Display, false, "ath_blk_dncn", "txtbatch_no", "txtbatch_no");
            dataBroker.SubscribeData(batchHelpLink, "guid", FlowAttribute.Out, false, "ath_blk_dncn", "hdnguid", "hdnguid");
            dataBroker.SubscribeData(batchHelpLink, "hidden1", FlowAttribute.Out, false, "ath_blk_dncn", "hdnhid1", "hdnhid1");
            dataBroker.SubscribeData(batchHelpLink, "hidden2", FlowAttribute.Out, false, "ath_blk_dncn", "hdnhid2", "hdnhid2");
            dataBroker.SubscribeData(batchHelpLink, "schemecode", FlowAttribute.Out, false, "ath_blk_dncn", "txtscheme_code", "txtscheme_code");
            dataBroker.SubscribeData(batchHelpLink, "timestamp", FlowAttribute.Out, false, "ath_blk_dncn", "hdntimestamp", "hdntimestamp");
            reqState.SetTraversal("ims_cdcnadddcn", "selectdrcrnote", "ims_athblkdncn", "ath_blk_dncn");
            return soLauncher.BeginLaunchScreenObject(cb, reqState);
          // Usage help sends the guid, one hidden control, the OU and the timestamp as Out data.
          // Like the account and batch codes, usageid is Display, so the picked usage returns to
          // txtusagehdr; unlike account help, hidden_control1 is not sent.
          case "cdcmainenusagehhp":
            soContext.SetContextValue("SCT_LASTTASK_TYPE", "HELP");
            long usageHelpLink = dataBroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "ard_1addaddlac", "ard_1addhlpusg", "249");
            dataBroker.SubscribeData(usageHelpLink, "guid", FlowAttribute.Out, false, "ath_blk_dncn", "hdnguid", "hdnguid");
            dataBroker.SubscribeData(usageHelpLink, "hidden_control2", FlowAttribute.Out, false, "ath_blk_dncn", "hdnhid2", "hdnhid2");
            dataBroker.SubscribeData(usageHelpLink, "ouinstid", FlowAttribute.Out, false, "ath_blk_dncn", "hdnouid", "hdnouid");
            dataBroker.SubscribeData(usageHelpLink, "timestamp", FlowAttribute.Out, false, "ath_blk_dncn", "hdntimestamp", "hdntimestamp");
            dataBroker.SubscribeData(usageHelpLink, "usageid", FlowAttribute.Display, false, "ath_blk_dncn", "txtusagehdr", "txtusagehdr");
            reqState.SetTraversal("ard_1addaddlac", "ard_1addhlpusg", "ims_athblkdncn", "ath_blk_dncn");
            return soLauncher.BeginLaunchScreenObject(cb, reqState);
          // The control-extension and dynamic-link tasks do no work here. They return an already
          // completed result with an empty response state, and EndPerformTask works out the target
          // URL.
          case "tskstdclink":
            return soSessionObject.SetAsyncCompleted(new VWResponseState());
          case "tskstdlink":
            return soSessionObject.SetAsyncCompleted(new VWResponseState());
          // Unknown task names go to the base class only when iEDKEIExists. Otherwise the result
          // completes with a null response state, and EndPerformTask's default case then returns
          // true.
          default:
            if (this.iEDKEIExists)
              return base.BeginPerformTask(cb, reqState);
            return soSessionObject.SetAsyncCompleted(null);
        }
      }
      catch (Exception ex)
      {
        // The error hook gets the exception by ref before it is recorded, so the hook decides what
        // is logged and rethrown.
        if (this.bActEx)
          this.objActEx.BeginPerformTask_ErrHdlr(cb, reqState, ref this.htContextItems, ref ex);
        // The message carries the control, event name and event details so the failing task can be
        // found; EndPerformTask records its failures under the same code.
        this.FillMessageObject("ath_blk_dncn : BeginPerformTask(sControlID = \"" + reqState.Control + "\",  sEventName = \"" + reqState.EventName + "\", sEventDetails = \"" + reqState.EventDetails + "\")", "ILBO0009", ex.Message);
        throw ex;
      }
    }

    /// <summary>
    /// Finishes the task started by BeginPerformTask. The request state is recovered from the
    /// VWAsyncResult's AsyncState, so ar must be the result BeginPerformTask returned. It returns
    /// true for launches and links and the service status for service tasks. Any exception is
    /// recorded and turned into false rather than rethrown.
    /// </summary>
    public override bool EndPerformTask(IAsyncResult ar)
    {
      VWRequestState asyncState = ((VWAsyncResult) ar).AsyncState as VWRequestState;
      try
      {
        if (this.bCE)
          this.SetContextValue("ICT_CONTROLEXT_LINKID", string.Empty);
        if (this.bLink)
          this.SetContextValue("ICT_DYNAMIC_EVENTNAME", string.Empty);
        // Only the service cases return this value. The default case passes it to
        // EndPerformTask_End by ref but returns true whatever the hook leaves in it.
        bool bExecutionStatus = false;
        ISessionManager soSessionObject = (ISessionManager) HttpContext.Current.Session["SessionManager"];
        IDataBroker dataBroker = soSessionObject.GetDataBroker();
        IScreenObjectLauncher soLauncher = soSessionObject.GetScreenObjectLauncher();
        IMessage soMessage = soSessionObject.GetMessageObject();
        IReportManager soReportObject = (IReportManager) soSessionObject.GetContextObject();
        IContext soContext = soSessionObject.GetContextObject();
        // Help, report and link tasks return their navigation through TargetURL on this response state.
        VWResponseState responseState = ((VWAsyncResult) ar).ResponseState;
        // Used only by the two link cases; when bCE or bLink is off, responseState.TargetURL is
        // left as it was and the task still reports success.
        string sTargetURL;
        switch (asyncState.TaskName)
        {
          // The report launch hands its URL back through the response state, as the help tasks do.
          case "tskstdezreport":
            responseState.TargetURL = soLauncher.EndLaunchScreenObject(ar);
            return true;
          case "cdcmainenauthortr":
            // The service result can be changed by the extension through the ref bExecutionStatus
            // before it is returned.
            bExecutionStatus = this.EndExecuteService(ar);
            if (this.bActEx)
              this.objActEx.EndPerformTask_After_ExecuteService(ar, ref this.htContextItems, ref soContext, ref soSessionObject, ref soMessage, ref soLauncher, ref dataBroker, ref bExecutionStatus);
            return bExecutionStatus;
          case "cdcmainenbatchnui":
            bExecutionStatus = this.EndExecuteService(ar);
            if (this.bActEx)
              this.objActEx.EndPerformTask_After_ExecuteService(ar, ref this.htContextItems, ref soContext, ref soSessionObject, ref soMessage, ref soLauncher, ref dataBroker, ref bExecutionStatus);
            return bExecutionStatus;
          case "cdcmainenaccouthp":
            responseState.TargetURL = soLauncher.EndLaunchScreenObject(ar);
            return true;
          case "cdcmainenbatchnhp":
            responseState.TargetURL = soLauncher.EndLaunchScreenObject(ar);
            return true;
          case "cdcmainenusagehhp":
            responseState.TargetURL = soLauncher.EndLaunchScreenObject(ar);
            return true;
          // The control-extension URL comes from ExecuteCETask, using the control and event
          // details saved on the request when the task began.
          case "tskstdclink":
            sTargetURL = string.Empty;
            if (this.bCE)
            {
              this.oCE.ExecuteCETask(this, "ims_athblkdncn", "ath_blk_dncn", asyncState.Control, asyncState.EventDetails, out sTargetURL);
              responseState.TargetURL = sTargetURL;
            }
            return true;
          case "tskstdlink":
            sTargetURL = string.Empty;
            if (this.bLink)
            {
              // The selected link value from the itk_select_link control is stored in
              // ICT_DYNAMIC_EVENTNAME and passed as the link to run. Because the marker was
              // cleared at the top of this method, afterwards it holds the link just run.
              this.SetContextValue("ICT_DYNAMIC_EVENTNAME", this.m_conitk_select_link.GetControlValue("itk_select_link_hv"));
              this.oDlink.ExecuteDynamicLinkTask("ims_athblkdncn", "ath_blk_dncn", asyncState.Control, this.m_conitk_select_link.GetControlValue("itk_select_link_hv"), string.Empty, out sTargetURL);
              responseState.TargetURL = sTargetURL;
            }
            return true;
          default:
            if (this.iEDKEIExists)
              return base.EndPerformTask(ar);
            // With no base handler, the extension's End hook is the only work done for an unknown
            // task.
            if (this.bActEx)
              this.objActEx.EndPerformTask_End(ar, ref this.htContextItems, ref soContext, ref soSessionObject, ref soMessage, ref soLauncher, ref dataBroker, ref bExecutionStatus);
            return true;
        }
      }
      catch (Exception ex)
      {
        // Failures are recorded and reported as false instead of being rethrown, so callers see
        // them only through the return value and the message object.
        if (this.bActEx)
          this.objActEx.EndPerformTask_ErrHdlr(ar, ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : PerformTask(sControlID = \"" + asyncState.Control + "\",  sEventName = \"" + asyncState.EventName + "\", sEventDetails = \"" + asyncState.EventDetails + "\")", "ILBO0009", ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Applies posted screen data. The first child of nodeScreenInfo holds one element per control,
    /// named by its n attribute, and each element is handed to the matching control object. An
    /// empty sTabName copies the fc, ihsp and ivsp attributes into context; any other tab is first
    /// passed to the base class.
    /// </summary>
    public override void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo)
    {
      try
      {
        if (this.bActEx)
          this.objActEx.UpdateScreenData_Start(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
        // The three attributes must be present; a missing one throws NullReferenceException, which
        // the catch wraps as an ILBO0010 error. For example, fc="txtbatch_no" makes
        // GetContextValue("ICT_FOCUSCONTROL") return "txtbatch_no", since that name is kept in
        // htContextItems.
        if (sTabName == string.Empty)
        {
          if (this.bActEx)
            this.objActEx.UpdateScreenData_Inside_SelectCase_TabName(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
          this.SetContextValue("ICT_FOCUSCONTROL", nodeScreenInfo.Attributes["fc"].Value);
          this.SetContextValue("ICT_ILBOHSP", nodeScreenInfo.Attributes["ihsp"].Value);
          this.SetContextValue("ICT_ILBOVSP", nodeScreenInfo.Attributes["ivsp"].Value);
        }
        else
          base.UpdateScreenData(sTabName, nodeScreenInfo);
        // Only the first child is read, and it must exist; any further children of nodeScreenInfo
        // are ignored.
        XmlNode childNode = nodeScreenInfo.ChildNodes[0];
        for (int index = 0; index < childNode.ChildNodes.Count; ++index)
        {
          XmlNode node = childNode.ChildNodes[index];
          // Matching is exact and case-sensitive: n="txtbatch_no" goes to m_contxtbatch_no, but
          // "TXTBATCH_NO" falls to the default case. A node without an n attribute throws.
          switch (node.Attributes["n"].Value)
          {
            case "chksbinvoiceformat":
              this.m_conchksbinvoiceformat.UpdateControlData(node);
              continue;
            case "dspbatch_date":
              this.m_condspbatch_date.UpdateControlData(node);
              continue;
            case "dspbill_type":
              this.m_condspbill_type.UpdateControlData(node);
              continue;
            case "dspcompany_code":
              this.m_condspcompany_code.UpdateControlData(node);
              continue;
            case "dspcompany_name":
              this.m_condspcompany_name.UpdateControlData(node);
              continue;
            case "dspcreated_by":
              this.m_condspcreated_by.UpdateControlData(node);
              continue;
            case "dspcreated_date":
              this.m_condspcreated_date.UpdateControlData(node);
              continue;
            case "dspfinance_book":
              this.m_condspfinance_book.UpdateControlData(node);
              continue;
            case "dspfinance_book_description":
              this.m_condspfinance_book_description.UpdateControlData(node);
              continue;
            case "dspfinance_book_posting_date":
              this.m_condspfinance_book_posting_date.UpdateControlData(node);
              continue;
            case "dspfinancebook":
              this.m_condspfinancebook.UpdateControlData(node);
              continue;
            case "dspfinancebookdescr":
              this.m_condspfinancebookdescr.UpdateControlData(node);
              continue;
            case "dspfrequency":
              this.m_condspfrequency.UpdateControlData(node);
              continue;
            case "dspgeneration_type":
              this.m_condspgeneration_type.UpdateControlData(node);
              continue;
            case "dsplast_modified_by":
              this.m_condsplast_modified_by.UpdateControlData(node);
              continue;
            case "dsplast_modified_date":
              this.m_condsplast_modified_date.UpdateControlData(node);
              continue;
            case "dspperiod":
              this.m_condspperiod.UpdateControlData(node);
              continue;
            case "dspscheme_name":
              this.m_condspscheme_name.UpdateControlData(node);
              continue;
            case "dspstatus":
              this.m_condspstatus.UpdateControlData(node);
              continue;
            case "dspyeare":
              this.m_condspyeare.UpdateControlData(node);
              continue;
            case "hdnattachnotes":
              this.m_conhdnattachnotes.UpdateControlData(node);
              continue;
            case "hdnguid":
              this.m_conhdnguid.UpdateControlData(node);
              continue;
            case "hdnhdnrt_stcontrol":
              this.m_conhdnhdnrt_stcontrol.UpdateControlData(node);
              continue;
            case "hdnhid1":
              this.m_conhdnhid1.UpdateControlData(node);
              continue;
            case "hdnhid2":
              this.m_conhdnhid2.UpdateControlData(node);
              continue;
            case "hdnhid3":
              this.m_conhdnhid3.UpdateControlData(node);
              continue;
            case "hdnouid":
              this.m_conhdnouid.UpdateControlData(node);
              continue;
            case "hdntaxcalculationsummary":
              this.m_conhdntaxcalculationsummary.UpdateControlData(node);
              continue;
            case "hdntimestamp":
              this.m_conhdntimestamp.UpdateControlData(node);
              continue;
            case "itk_date_01":
              this.m_conitk_date_01.UpdateControlData(node);
              continue;
            case "itk_date_02":
              this.m_conitk_date_02.UpdateControlData(node);
              continue;
            case "itk_datetime_01":
              this.m_conitk_datetime_01.UpdateControlData(node);
              continue;
            case "itk_datetime_02":
              this.m_conitk_datetime_02.UpdateControlData(node);
              continue;
            case "itk_longtext_01":
              this.m_conitk_longtext_01.UpdateControlData(node);
              continue;
            case "itk_numeric_01":
              this.m_conitk_numeric_01.UpdateControlData(node);
              continue;
            case "itk_numeric_02":
              this.m_conitk_numeric_02.UpdateControlData(node);
              continue;
            case "itk_numeric_03":
              this.m_conitk_numeric_03.UpdateControlData(node);
              continue;
            case "itk_numeric_04":
              this.m_conitk_numeric_04.UpdateControlData(node);
              continue;
            case "itk_select_link":
              this.m_conitk_select_link.UpdateControlData(node);
              continue;
            case "itk_text_01":
              this.m_conitk_text_01.UpdateControlData(node);
              continue;
            case "itk_text_02":
              this.m_conitk_text_02.UpdateControlData(node);
              continue;
            case "itk_text_03":
              this.m_conitk_text_03.UpdateControlData(node);
              continue;
            case "itk_text_04":
              this.m_conitk_text_04.UpdateControlData(node);
              continue;
            case "itk_text_05":
              this.m_conitk_text_05.UpdateControlData(node);
              continue;
            case "mlgrid":
              this.m_conmlgrid.UpdateControlData(node);
              continue;
            case "txtaccountcodehdr":
              this.m_contxtaccountcodehdr.UpdateControlData(node);
              continue;
            case "txtbatch_no":
              this.m_contxtbatch_no.UpdateControlData(node);
              continue;
            case "txtduedate":
              this.m_contxtduedate.UpdateControlData(node);
              continue;
            case "txtscheme_code":
              this.m_contxtscheme_code.UpdateControlData(node);
              continue;
            case "txtusagehdr":
              this.m_contxtusagehdr.UpdateControlData(node);
              continue;
            case "plfrt_glv_ctrlpublish":
              this.plfrt_glv_ctrlpublish.UpdateControlData(node);
              continue;
            // An unknown control name stops the whole update unless iEDKEIExists. Controls earlier
            // in the list keep the data already applied, and later ones are skipped.
            default:
              if (this.iEDKEIExists)
              {
                base.UpdateControlData(node);
                continue;
              }
              throw new Exception("Invalid ControlID");
          }
        }
        // The End hook runs only when every node was applied.
        if (this.bActEx)
          this.objActEx.UpdateScreenData_End(ref sTabName, ref nodeScreenInfo, ref this.htContextItems);
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.UpdateScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo, ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + nodeScreenInfo.OuterXml + "\")", "ILBO0010", ex.Message);
        // The original exception is kept as the inner exception, and the logged message includes
        // the full screen XML.
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// First load step: clears the saved control state, then has the data broker transfer into this
    /// component and screen (TransferDirection.In) the data held for it.
    /// </summary>
    public override bool PreProcess1()
    {
      try
      {
        // ctrlState may be null, so it is cleared only when present.
        if (this.ctrlState != null)
          this.ctrlState.Clear();
        if (this.bActEx)
          this.objActEx.PreProcess1_Start(ref this.htContextItems);
        // Any failure of the transfer is swallowed without a message, so the screen still loads
        // when the broker throws.
        try
        {
          ((ISessionManager) HttpContext.Current.Session["SessionManager"]).GetDataBroker().Transfer(TransferDirection.In, "ims_athblkdncn", "ath_blk_dncn");
        }
        catch (Exception)
        {
        }
        if (this.bActEx)
          this.objActEx.PreProcess1_End(ref this.htContextItems);
        // Without iEDKEIExists this step always succeeds; with it, the base class result decides.
        return !this.iEDKEIExists || base.PreProcess1();
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.PreProcess1_ErrHdlr(ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : PreProcess1()", "ILBO0011", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Synchronous second load step. The base step runs only when iEDKEIExists, and the method
    /// returns true whatever the base call returns.
    /// </summary>
    public override bool PreProcess2()
    {
      try
      {
        if (this.bActEx)
          this.objActEx.PreProcess2_Start(ref this.htContextItems);
        ((ISessionManager) HttpContext.Current.Session["SessionManager"]).GetDataBroker();
        if (this.bActEx)
          this.objActEx.PreProcess2_End(ref this.htContextItems);
        if (this.iEDKEIExists)
          base.PreProcess2();
        return true;
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.PreProcess2_ErrHdlr(ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : PreProcess2()", "ILBO0012", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Asynchronous second load step. Without iEDKEIExists there is nothing to start, so it throws;
    /// the catch records ILBO0012 and rethrows the exception wrapped. It succeeds only when the
    /// base class supplies initialization tasks.
    /// </summary>
    public override IAsyncResult BeginPreProcess2(AsyncCallback cb, VWRequestState reqState)
    {
      try
      {
        if (this.bActEx)
          this.objActEx.PreProcess2_Start(ref this.htContextItems);
        if (this.iEDKEIExists)
          return base.BeginPreProcess2(cb, reqState);
        throw new Exception("//No Initialization Tasks are defined for the ILBO.");
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.PreProcess2_ErrHdlr(ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : BeginPreProcess2()", "ILBO0012", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Finishes BeginPreProcess2. The Start hook runs again here, then the base end step, then the
    /// End hook, and the method reports true whatever the base step returned.
    /// </summary>
    public override bool EndPreProcess2(IAsyncResult ar)
    {
      try
      {
        if (this.bActEx)
          this.objActEx.PreProcess2_Start(ref this.htContextItems);
        ((ISessionManager) HttpContext.Current.Session["SessionManager"]).GetDataBroker();
        if (this.iEDKEIExists)
          base.EndPreProcess2(ar);
        if (this.bActEx)
          this.objActEx.PreProcess2_End(ref this.htContextItems);
        return true;
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.PreProcess2_ErrHdlr(ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : EndPreProcess2()", "ILBO0012", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Third load step, synchronous: runs the fetch service cdcblkautsrfet and returns its status.
    /// When iEDKEIExists, the base result replaces that status instead of being combined with it;
    /// for example, a fetch of true and a base result of false give false.
    /// </summary>
    public override bool PreProcess3()
    {
      bool bExecutionStatus = false;
      try
      {
        if (this.bActEx)
          this.objActEx.PreProcess3_Start(ref this.htContextItems);
        bExecutionStatus = this.ExecuteService("cdcblkautsrfet");
        if (this.bActEx)
          this.objActEx.PreProcess3_After_ExecuteService(ref this.htContextItems);
        if (this.iEDKEIExists)
          bExecutionStatus = base.PreProcess3();
        return bExecutionStatus;
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.PreProcess3_ErrHdlr(ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : PreProcess3()", "ILBO0013", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Asynchronous fetch. The matching EndPreProcess3 must be called with the returned result to
    /// get the service status.
    /// </summary>
    public override IAsyncResult BeginPreProcess3(AsyncCallback cb, VWRequestState reqState)
    {
      try
      {
        if (this.bActEx)
          this.objActEx.PreProcess3_Start(ref this.htContextItems);
        reqState.ServiceName = "cdcblkautsrfet";
        reqState.TransactionScope = 2;
        return this.BeginExecuteService(cb, reqState);
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.PreProcess3_ErrHdlr(ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : BeginPreProcess3()", "ILBO0013", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Completes the fetch. Unlike PreProcess3, it does not consult the base class, so the result
    /// is the service status alone; the Start hook runs here a second time.
    /// </summary>
    public override bool EndPreProcess3(IAsyncResult ar)
    {
      bool bExecutionStatus = false;
      try
      {
        if (this.bActEx)
          this.objActEx.PreProcess3_Start(ref this.htContextItems);
        bExecutionStatus = this.EndExecuteService(ar);
        if (this.bActEx)
          this.objActEx.PreProcess3_After_ExecuteService(ref this.htContextItems);
        return bExecutionStatus;
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.PreProcess3_ErrHdlr(ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : EndPreProcess3()", "ILBO0013", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// ICT_PARENTCOMPONENT, ICT_PARENTOU and ICT_LAUNCHINGOU each read their own hidden control.
    /// Any other name is looked up in htContextItems and yields null when absent, so a missing
    /// entry and one stored as null look the same.
    /// </summary>
    public override object GetContextValue(string sContextName)
    {
      try
      {
        if (this.bActEx)
          this.objActEx.GetContextValue_Start(ref sContextName, ref this.htContextItems);
        // A special name always reads its control, even if htContextItems holds an entry under
        // that name.
        if (sContextName != "ICT_PARENTOU" && sContextName != "ICT_PARENTCOMPONENT" && sContextName != "ICT_LAUNCHINGOU")
          return this.htContextItems.ContainsKey(sContextName) ? this.htContextItems[sContextName] : null;
        if (sContextName == "ICT_PARENTCOMPONENT")
          return this.m_conrvwrt_cctxt_component.GetControlValue("rvwrt_cctxt_component");
        return sContextName == "ICT_PARENTOU" ? this.m_conrvwrt_cctxt_ou.GetControlValue("rvwrt_cctxt_ou") : (sContextName == "ICT_LAUNCHINGOU" ? this.m_conrvwrt_lctxt_ou.GetControlValue("rvwrt_lctxt_ou") : null);
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.GetContextValue_ErrHdlr(ref sContextName, ref this.htContextItems, ref ex);
        this.FillMessageObject("ath_blk_dncn : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }

    /// <summary>
    /// Counterpart of GetContextValue. Ordinary names are stored in htContextItems and then reach
    /// the SetContextValue_End hook. The three special names go to their hidden controls and return
    /// early, so the End hook never sees them.
    /// </summary>
    public override void SetContextValue(string sContextName, object sContextValue)
    {
      try
      {
        // The Start hook gets the name and value by ref, so it can change which branch below is
        // taken.
        if (this.bActEx)
          this.objActEx.SetContextValue_Start(ref sContextName, ref sContextValue, ref this.htContextItems);
        // Indexer assignment adds or replaces, so setting the same name twice keeps the last
        // value.
        if (sContextName != "ICT_PARENTOU" && sContextName != "ICT_PARENTCOMPONENT" && sContextName != "ICT_LAUNCHINGOU")
          this.htContextItems[sContextName] = sContextValue;
        if (sContextName == "ICT_PARENTCOMPONENT")
        {
          // The value is cast to string for the special names. A non-string value throws
          // InvalidCastException, which is recorded as ILBO0015 and rethrown wrapped; a null value
          // passes the cast.
          this.m_conrvwrt_cctxt_component.SetControlValue("rvwrt_cctxt_component", (string) sContextValue);
          return;
        }
        if (sContextName == "ICT_PARENTOU")
        {
          this.m_conrvwrt_cctxt_ou.SetControlValue("rvwrt_cctxt_ou", (string) sContextValue);
          return;
        }
        if (sContextName == "ICT_LAUNCHINGOU")
        {
          this.m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou", (string) sContextValue);
          return;
        }
        if (!this.bActEx)
          return;
        this.objActEx.SetContextValue_End(ref sContextName, ref sContextValue, ref this.htContextItems);
      }
      catch (Exception ex)
      {
        if (this.bActEx)
          this.objActEx.SetContextValue_ErrHdlr(ref sContextName, ref sContextValue, ref this.htContextItems, ref ex);
        // The value is joined into the message directly, so a null value shows as empty text.
        this.FillMessageObject("ath_blk_dncn : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = " + sContextValue + ")", "ILBO0015", ex.Message);
        throw new Exception(ex.Message, ex);
      }
    }
  }
}
