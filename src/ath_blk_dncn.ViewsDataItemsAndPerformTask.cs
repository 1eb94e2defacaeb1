/*
 * Builds the runtime side of the ath_blk_dncn screen: it registers a view for each control,
 * resolves control IDs to control fields, routes data-item reads and writes, and dispatches UI
 * events. Every public override follows the same pattern. An optional extension object (objActEx,
 * active when bActEx is set) gets hooks at fixed points and shares htContextItems with them. Data
 * access and events go first to the control-extension handler (bCE) or the dynamic-link handler
 * (bLink), then to the base class when iEDKEIExists. Per-request services come from the
 * "SessionManager" entry in the ASP.NET session. Failures are recorded through FillMessageObject
 * with an ILBO code; every method except PerformTask then rethrows them wrapped.
 */
namespace ims_athblkdncn
{
	using System;
	using System.Web;
	using Ramco.VW.RT.Web.Core;
	using Ramco.VW.RT.Web.Controls;
	using Plf.Ramco.WebCallout.Interface;
	using Plf.Itk.Ramco.Callout;
	using Plf.Ui.Ramco.Utility;
	internal sealed partial class ath_blk_dncn : CILBO
	{
		/// <summary>
		/// Registers each control's view with a name, a boolean flag, a data type and, for numeric
		/// views, a precision string read from the session context. The flag is false only for the
		/// three report hand-off fields, the itk_select_link_hv view, the three rvwrt context
		/// fields and plfrt_glv_ctrlpublish; every other view passes true.
		/// </summary>
		private void AddViewInfo()
		{
			// The start hook runs outside the try block, so an exception thrown by it skips this
			// method's ILBO0003 handling.
			if(bActEx)
			{
				objActEx.AddViewInfo_Start (ref htContextItems );
			}
			try
			{
				// If the session has no "SessionManager" entry, session is null and the next call
				// throws; the catch block below reports that as ILBO0003.
				ISessionManager session = (ISessionManager)System.Web.HttpContext.Current.Session[ "SessionManager"];
				
				IContext icontext = session.GetContextObject();
				m_contxtreportid.AddView ("txtreportid",false ,"char", string.Empty, string.Empty );  
				m_contxtreportparamvalue.AddView ("txtreportparamvalue",false ,"char", string.Empty, string.Empty );  
				m_contxtreportpath.AddView ("txtreportpath",false ,"char", string.Empty, string.Empty );
				m_conchksbinvoiceformat.AddView ("chksbinvoiceformat",true ,"char", string.Empty, string.Empty );  
				m_condspbatch_date.AddView ("dspbatch_date",true ,"date", string.Empty, string.Empty );  
				m_condspbill_type.AddView ("dspbill_type",true ,"char", string.Empty, string.Empty );  
				m_condspcompany_code.AddView ("dspcompany_code",true ,"char", string.Empty, string.Empty );  
				m_condspcompany_name.AddView ("dspcompany_name",true ,"char", string.Empty, string.Empty );  
				m_condspcreated_by.AddView ("dspcreated_by",true ,"char", string.Empty, string.Empty );  
				m_condspcreated_date.AddView ("dspcreated_date",true ,"date", string.Empty, string.Empty );  
				m_condspfinance_book.AddView ("dspfinance_book",true ,"char", string.Empty, string.Empty );  
				m_condspfinance_book_description.AddView ("dspfinance_book_description",true ,"char", string.Empty, string.Empty );  
				m_condspfinance_book_posting_date.AddView ("dspfinance_book_posting_date",true ,"date", string.Empty, string.Empty );  
				m_condspfinancebook.AddView ("dspfinancebook",true ,"char", string.Empty, string.Empty );  
				m_condspfinancebookdescr.AddView ("dspfinancebookdescr",true ,"char", string.Empty, string.Empty );  
				m_condspfrequency.AddView ("dspfrequency",true ,"char", string.Empty, string.Empty );  
				m_condspgeneration_type.AddView ("dspgeneration_type",true ,"char", string.Empty, string.Empty );  
				m_condsplast_modified_by.AddView ("dsplast_modified_by",true ,"char", string.Empty, string.Empty );  
				m_condsplast_modified_date.AddView ("dsplast_modified_date",true ,"date", string.Empty, string.Empty );  
				m_condspperiod.AddView ("dspperiod",true ,"char", string.Empty, string.Empty );  
				m_condspscheme_name.AddView ("dspscheme_name",true ,"char", string.Empty, string.Empty );  
				m_condspstatus.AddView ("dspstatus",true ,"char", string.Empty, string.Empty );  
				m_condspyeare.AddView ("dspyeare",true ,"char", string.Empty, string.Empty );  
				m_conhdnattachnotes.AddView ("hdnattachnotes",true ,"char", string.Empty, string.Empty );  
				m_conhdnguid.AddView ("hdnguid",true ,"char", string.Empty, string.Empty );  
				m_conhdnhdnrt_stcontrol.AddView ("hdnhdnrt_stcontrol",true ,"char", string.Empty, string.Empty );  
				m_conhdnhid1.AddView ("hdnhid1",true ,"char", string.Empty, string.Empty );  
				m_conhdnhid2.AddView ("hdnhid2",true ,"char", string.Empty, string.Empty );  
				m_conhdnhid3.AddView ("hdnhid3",true ,"char", string.Empty, string.Empty );  
				m_conhdnouid.AddView ("hdnouid",true ,"integer", string.Empty, string.Empty );  
				m_conhdntaxcalculationsummary.AddView ("hdntaxcalculationsummary",true ,"char", string.Empty, string.Empty );  
				m_conhdntimestamp.AddView ("hdntimestamp",true ,"integer", string.Empty, string.Empty );  
				m_conitk_date_01.AddView ("itk_date_01",true ,"date", string.Empty, string.Empty );  
				m_conitk_date_02.AddView ("itk_date_02",true ,"date", string.Empty, string.Empty );  
				m_conitk_datetime_01.AddView ("itk_datetime_01",true ,"date-time", string.Empty, string.Empty );  
				m_conitk_datetime_02.AddView ("itk_datetime_02",true ,"date-time", string.Empty, string.Empty );  
				m_conitk_longtext_01.AddView ("itk_longtext_01",true ,"char", string.Empty, string.Empty );  
				// Precision comes from context values keyed per field. The (String) cast lets a
				// null value through as null but throws if the context holds a non-string object.
				m_conitk_numeric_01.AddView ("itk_numeric_01",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_ITKPR_1_PRECISION"));  
				m_conitk_numeric_02.AddView ("itk_numeric_02",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_ITKPR_2_PRECISION"));  
				m_conitk_numeric_03.AddView ("itk_numeric_03",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_ITKPR_3_PRECISION"));  
				m_conitk_numeric_04.AddView ("itk_numeric_04",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_ITKPR_4_PRECISION"));  
				m_conitk_select_link.AddView ("itk_select_link",true ,"char", string.Empty, string.Empty );  
				// A second view is added to the same control under the name itk_select_link_hv.
				// PerformTask's tskstdlink branch reads this view to pick the link to run, and
				// GetControl has no separate case for it.
				m_conitk_select_link.AddView ("itk_select_link_hv",false ,"char", string.Empty, string.Empty );  
				m_conitk_text_01.AddView ("itk_text_01",true ,"char", string.Empty, string.Empty );  
				m_conitk_text_02.AddView ("itk_text_02",true ,"char", string.Empty, string.Empty );  
				m_conitk_text_03.AddView ("itk_text_03",true ,"char", string.Empty, string.Empty );  
				m_conitk_text_04.AddView ("itk_text_04",true ,"char", string.Empty, string.Empty );  
				m_conitk_text_05.AddView ("itk_text_05",true ,"char", string.Empty, string.Empty );  
				// Grid columns are registered by number, each followed by SetColumnProperties
				// marking it displayonly or editbox. The grid pages 15 rows and shows 5 at a time.
				m_conmlgrid.AddView ("1",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetPageRowCount(  15 );  
				m_conmlgrid.SetVisibleRowCount(  5 );  
				m_conmlgrid.SetColumnProperties (  "1", "displayonly", string.Empty   );  
				m_conmlgrid.AddView ("10",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "10", "displayonly", string.Empty   );  
				m_conmlgrid.AddView ("12",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "12", "displayonly", string.Empty   );  
				m_conmlgrid.AddView ("13",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "13", "editbox", string.Empty   );  
				m_conmlgrid.AddView ("14",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "14", "editbox", string.Empty   );  
				m_conmlgrid.AddView ("15",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "15", "editbox", string.Empty   );  
				m_conmlgrid.AddView ("16",true ,"date", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "16", "editbox", string.Empty   );  
				// Columns 17 and 18 take their precision from the G1 and G2 context keys, while
				// numeric columns 3, 4 and 7 share SCT_PAMT_PRECISION.
				m_conmlgrid.AddView ("17",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_ITKPR_G1_PRECISION"));  
				m_conmlgrid.SetColumnProperties (  "17", "editbox", string.Empty   );  
				m_conmlgrid.AddView ("18",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_ITKPR_G2_PRECISION"));  
				m_conmlgrid.SetColumnProperties (  "18", "editbox", string.Empty   );  
				m_conmlgrid.AddView ("2",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "2", "displayonly", string.Empty   );  
				m_conmlgrid.AddView ("3",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_PAMT_PRECISION"));  
				m_conmlgrid.SetColumnProperties (  "3", "displayonly", string.Empty   );  
				m_conmlgrid.AddView ("4",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_PAMT_PRECISION"));  
				m_conmlgrid.SetColumnProperties (  "4", "displayonly", string.Empty   );  
				m_conmlgrid.AddView ("5",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "5", "displayonly", string.Empty   );  
				m_conmlgrid.AddView ("6",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "6", "editbox", string.Empty   );  
				m_conmlgrid.AddView ("7",true ,"numeric", string.Empty, (String)icontext.GetContextValue (  "SCT_PAMT_PRECISION"));  
				m_conmlgrid.SetColumnProperties (  "7", "editbox", string.Empty   );  
				m_conmlgrid.AddView ("9",true ,"char", string.Empty, string.Empty );  
				m_conmlgrid.SetColumnProperties (  "9", "displayonly", string.Empty   );  
				m_contxtaccountcodehdr.AddView ("txtaccountcodehdr",true ,"char", string.Empty, string.Empty );  
				m_contxtbatch_no.AddView ("txtbatch_no",true ,"char", string.Empty, string.Empty );  
				m_contxtduedate.AddView ("txtduedate",true ,"date", string.Empty, string.Empty );  
				m_contxtscheme_code.AddView ("txtscheme_code",true ,"char", string.Empty, string.Empty );  
				m_contxtusagehdr.AddView ("txtusagehdr",true ,"char", string.Empty, string.Empty );  
				m_conrvwrt_lctxt_ou.AddView ("rvwrt_lctxt_ou",false ,"char", string.Empty, string.Empty );  
				m_conrvwrt_cctxt_ou.AddView ("rvwrt_cctxt_ou",false ,"char", string.Empty, string.Empty );  
				m_conrvwrt_cctxt_component.AddView ("rvwrt_cctxt_component",false ,"char", string.Empty, string.Empty );  
				// Base-class views are added only when iEDKEIExists, and only after this screen's
				// own views.
				if(base.iEDKEIExists )
				{
					base.AddViewInfo();
				}
				// Registered on every call, whatever the flags, so GetControl can always resolve
				// this ID.
				plfrt_glv_ctrlpublish.AddView("plfrt_glv_ctrlpublish",false,"char",string.Empty,string.Empty);
				// Both hooks below receive the session and context by ref, so an extension may
				// replace them before the method returns.
				if(bActEx)
				{
					objActEx.AddViewInfo_After_Context (ref htContextItems, ref session , ref icontext  );
				}
				if(bActEx)
				{
					objActEx.AddViewInfo_End (ref htContextItems, ref session , ref icontext  );
				}
			}
			catch(Exception exp)
			{
				// The original message is kept and the caught exception becomes the inner
				// exception, so callers see the same text plus the full chain.
				FillMessageObject("ath_blk_dncn : AddViewInfo()","ILBO0003", exp.Message);
				throw new Exception(exp.Message,exp);
			}
		}
		/// <summary>
		/// Resolves a control ID to its field after lowercasing it. For example, "TxtReportId"
		/// returns m_contxtreportid. IDs with no case go to the base class when iEDKEIExists;
		/// otherwise "Invalid ControlID" is thrown, and the catch block wraps it under ILBO0004.
		/// </summary>
		public override Ramco.VW.RT.Web.Controls.IControl GetControl(string sControlID)
		{
			if(bActEx)
			{
				// The hook gets sControlID by ref, so it can change which control the switch
				// resolves. It runs before the try block, so its own failures are not wrapped.
				objActEx.GetControl_Start (ref htContextItems, ref sControlID );
			}
			try
			{
				// A null sControlID throws here. String concatenation in the catch block accepts
				// null, so the error is still recorded.
				switch(sControlID.ToLower())
				{
					case "txtreportid":
						return m_contxtreportid;
					case "txtreportparamvalue":
						return m_contxtreportparamvalue;
					case "txtreportpath":
						return m_contxtreportpath;
					case "chksbinvoiceformat":
						return m_conchksbinvoiceformat;
					case "dspbatch_date":
						return m_condspbatch_date;
					case "dspbill_type":
						return m_condspbill_type;
					case "dspcompany_code":
						return m_condspcompany_code;
					case "dspcompany_name":
						return m_condspcompany_name;
					case "dspcreated_by":
						return m_condspcreated_by;
					case "dspcreated_date":
						return m_condspcreated_date;
					case "dspfinance_book":
						return m_condspfinance_book;
					case "dspfinance_book_description":
						return m_condspfinance_book_description;
					case "dspfinance_book_posting_date":
						return m_condspfinance_book_posting_date;
					case "dspfinancebook":
						return m_condspfinancebook;
					case "dspfinancebookdescr":
						return m_condspfinancebookdescr;
					case "dspfrequency":
						return m_condspfrequency;
					case "dspgeneration_type":
						return m_condspgeneration_type;
					case "dsplast_modified_by":
						return m_condsplast_modified_by;
					case "dsplast_modified_date":
						return m_condsplast_modified_date;
					case "dspperiod":
						return m_condspperiod;
					case "dspscheme_name":
						return m_condspscheme_name;
					case "dspstatus":
						return m_condspstatus;
					case "dspyeare":
						return m_condspyeare;
					case "hdnattachnotes":
						return m_conhdnattachnotes;
					case "hdnguid":
						return m_conhdnguid;
					case "hdnhdnrt_stcontrol":
						return m_conhdnhdnrt_stcontrol;
					case "hdnhid1":
						return m_conhdnhid1;
					case "hdnhid2":
						return m_conhdnhid2;
					case "hdnhid3":
						return m_conhdnhid3;
					case "hdnouid":
						return m_conhdnouid;
					case "hdntaxcalculationsummary":
						return m_conhdntaxcalculationsummary;
					case "hdntimestamp":
						return m_conhdntimestamp;
					case "itk_date_01":
						return m_conitk_date_01;
					case "itk_date_02":
						return m_conitk_date_02;
					case "itk_datetime_01":
						return m_conitk_datetime_01;
					case "itk_datetime_02":
						return m_conitk_datetime_02;
					case "itk_longtext_01":
						return m_conitk_longtext_01;
					case "itk_numeric_01":
						return m_conitk_numeric_01;
					case "itk_numeric_02":
						return m_conitk_numeric_02;
					case "itk_numeric_03":
						return m_conitk_numeric_03;
					case "itk_numeric_04":
						return m_conitk_numeric_04;
					case "itk_select_link":
						return m_conitk_select_link;
					case "itk_text_01":
						return m_conitk_text_01;
					case "itk_text_02":
						return m_conitk_text_02;
					case "itk_text_03":
						return m_conitk_text_03;
					case "itk_text_04":
						return m_conitk_text_04;
					case "itk_text_05":
						return m_conitk_text_05;
					case "mlgrid":
						return m_conmlgrid;
					case "txtaccountcodehdr":
						return m_contxtaccountcodehdr;
					case "txtbatch_no":
						return m_contxtbatch_no;
					case "txtduedate":
						return m_contxtduedate;
					case "txtscheme_code":
						return m_contxtscheme_code;
					case "txtusagehdr":
						return m_contxtusagehdr;
					case "plfrt_glv_ctrlpublish":
						return plfrt_glv_ctrlpublish;
					case "rvwrt_cctxt_component":
						return m_conrvwrt_cctxt_component;
					case "rvwrt_cctxt_ou":
						return m_conrvwrt_cctxt_ou;
					case "rvwrt_lctxt_ou":
						return m_conrvwrt_lctxt_ou;
					default:
						if(base.iEDKEIExists)
						{
							return base.GetControl(sControlID);
						}
						throw new Exception("Invalid ControlID");
				}
			}
			catch(Exception exp)
			{
				if(bActEx)
				{
					objActEx.GetControl_ErrHdlr (ref htContextItems, ref sControlID, ref exp );
				}
				// The failing control ID is embedded in the message context so the recorded
				// ILBO0004 entry names it.
				FillMessageObject("ath_blk_dncn : GetControl(sControlID = \"" + sControlID + "\")","ILBO0004", exp.Message);
				throw new Exception(exp.Message,exp);
			}
		}
		/// <summary>
		/// Returns the first handler's answer in fixed priority: control extension, then dynamic
		/// link, then base class. When bCE is set, the link and base handlers are never consulted.
		/// With no handler active, the result is an empty string.
		/// </summary>
		public override string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
		{
			try
			{
				if(bActEx)
				{
					// Every argument is passed by ref, so the start hook can redirect the lookup
					// to another link, item or instance.
					objActEx.GetDataItem_Start (ref sLinkID, ref sDataItemName, ref nInstance, ref htContextItems );
				}
				if(bCE)
				{
					return oCE.GetCEDataItem(this,"ims_athblkdncn","ath_blk_dncn",sLinkID,sDataItemName,nInstance);
				}
				if(bLink)
				{
					return oDlink.GetDynamicLinkDataItem(this,"ims_athblkdncn","ath_blk_dncn",sLinkID,sDataItemName,nInstance);
				}
				if(base.iEDKEIExists)
				{
					return base.GetDataItem(sLinkID, sDataItemName, nInstance);
				}
				return string.Empty;
			}
			catch(Exception exp)
			{
				if(bActEx)
				{
					objActEx.GetDataItem_ErrHdlr (ref sLinkID, ref sDataItemName, ref nInstance, ref htContextItems, ref exp );
				}
				// The message records the link, item and instance so a failed lookup can be traced
				// to the exact row.
				FillMessageObject("ath_blk_dncn : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ")","ILBO0005", exp.Message);
				throw new Exception(exp.Message,exp);
			}
		}
		/// <summary>
		/// Counts instances using the same priority as GetDataItem, and returns 0 when no handler
		/// is active. Unlike GetDataItem, its error path calls no extension error hook.
		/// </summary>
		public override long GetDataItemInstances(string sLinkID ,string sDataItemName)
		{
			try
			{
				if(bActEx)
				{
					objActEx.GetDataItemInstances_Start (ref sLinkID, ref sDataItemName, ref htContextItems );
				}
				if(bCE)
				{
					return oCE.GetCEDataItemIntstances(this,"ims_athblkdncn","ath_blk_dncn",sLinkID,sDataItemName);
				}
				if(bLink)
				{
					return oDlink.GetDynamicLinkDataItemIntstances(this,"ims_athblkdncn","ath_blk_dncn",sLinkID,sDataItemName);
				}
				if(base.iEDKEIExists)
				{
					return base.GetDataItemInstances(sLinkID, sDataItemName);
				}
				return 0;
			}
			catch(Exception exp)
			{
				FillMessageObject("ath_blk_dncn : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\")","ILBO0006", exp.Message);
				throw new Exception(exp.Message,exp);
			}
		}
		/// <summary>
		/// Unlike the getters, this does not stop at the first handler. The base class, then the
		/// control extension, then the dynamic link each receive the value when their flag is set,
		/// so one call can write to up to three stores.
		/// </summary>
		public override void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
		{
			try
			{
				if(bActEx)
				{
					// The hook gets sValue by ref, so whatever it changes is what all three stores
					// receive.
					objActEx.SetDataItem_Start (ref sLinkID, ref sDataItemName, ref nInstance, ref sValue, ref htContextItems ); 
				}
				if(base.iEDKEIExists)
				{
					base.SetDataItem(sLinkID, sDataItemName, nInstance, sValue);
				}
				if(bCE)
				{
					oCE.SetCEDataItem(this,"ims_athblkdncn","ath_blk_dncn",sLinkID,sDataItemName,nInstance,sValue);
				}
				if(bLink)
				{
					oDlink.SetDynamicLinkDataItem(this,"ims_athblkdncn","ath_blk_dncn",sLinkID,sDataItemName,nInstance,sValue);
				}
			}
			catch(Exception exp)
			{
				// The recorded context includes sValue itself, not just the item name.
				FillMessageObject("ath_blk_dncn : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")","ILBO0007", exp.Message);
				throw new Exception(exp.Message,exp);
			}
		}
		/// <summary>
		/// Returns the base class's variable when iEDKEIExists and null otherwise. The hook can
		/// rewrite sVariable before the lookup.
		/// </summary>
		public override Ramco.VW.RT.Web.Controls.IGlobalVariable GetVariable(string sVariable)
		{
			try
			{
				if(bActEx)
				{
					objActEx.GetVariable (ref sVariable, ref htContextItems );
				}
				if(base.iEDKEIExists)
				{
					return base.GetVariable(sVariable);
				}
				return null;
			}
			catch(Exception exp)
			{
				FillMessageObject("ath_blk_dncn : GetVariable(sVariable = \"" + sVariable + "\")","ILBO0008", exp.Message);
				throw new Exception(exp.Message,exp);
			}
		}
		/// <summary>
		/// Dispatches on sEventName, which is compared case-sensitively, unlike GetControl's
		/// lowercased IDs. Link and help tasks return true with sTargetURL set to the launched
		/// screen. Service tasks return ExecuteService's status. Any exception is recorded as
		/// ILBO0009 and turned into false instead of being rethrown.
		/// </summary>
		public override bool PerformTask(string sControlID, string sEventName, string sEventDetails, out string sTargetURL)
		{
			// The out parameter is assigned first so that every return path, including the catch
			// block, leaves it defined.
			sTargetURL = string.Empty;
			string sReportID = string.Empty;
			string sParamValue = string.Empty;
			string sReportPath = string.Empty;
			long nLinkInst = 0;
			bool bExecutionStatus = false;
			try
			{
				if(bActEx)
				{
					// The start hook takes sTargetURL as out, so it always assigns a value; the
					// branches below may overwrite it.
					objActEx.PerformTask_Start (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems );
				}
				// Both context keys are reset to empty before any branch runs. Only the tskstdlink
				// branch sets ICT_DYNAMIC_EVENTNAME again.
				if(bCE)
				{
					SetContextValue("ICT_CONTROLEXT_LINKID",string.Empty);
				}
				if(bLink)
				{
					SetContextValue("ICT_DYNAMIC_EVENTNAME",string.Empty);
				}
				ISessionManager session = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
				
				IDataBroker idatabroker = session.GetDataBroker();
				IScreenObjectLauncher iscreenobjectlauncher = session.GetScreenObjectLauncher();
				
				IMessage imessage = session.GetMessageObject();
				
				// The context object is cast to IReportManager on every event, so if that cast
				// fails, every event ends in the catch block and returns false.
				IReportManager ireportmanager = (IReportManager)session.GetContextObject();
				IContext icontext = session.GetContextObject();
				
				switch(sEventName)
				{
					// Report task: it subscribes a link to the ezreports screen and has
					// oReportCtrl derive the report ID, parameter value and path from
					// sEventDetails. It writes those three values into the hidden report controls,
					// subscribes each as solicited data on the link, and launches the report
					// screen.
					case  "tskstdezreport":
						icontext.SetContextValue("SCT_LASTTASK_TYPE","LINK");
						nLinkInst = idatabroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "ezreports", "ezreports", "12429");
						oReportCtrl.PopulateReportParameter(this,"NCDCN","ims_athblkdncn","ath_blk_dncn",sEventDetails, out sReportID, out sParamValue, out sReportPath );
						m_contxtreportid.SetControlValue("txtreportid",sReportID);
						m_contxtreportparamvalue.SetControlValue("txtreportparamvalue",sParamValue);
						m_contxtreportpath.SetControlValue("txtreportpath",sReportPath);
						idatabroker.SubscribeData(nLinkInst,"reportid", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "txtreportid", "txtreportid");
						idatabroker.SubscribeData(nLinkInst,"reportparamvalue", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "txtreportparamvalue", "txtreportparamvalue");
						idatabroker.SubscribeData(nLinkInst,"reportpath", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "txtreportpath", "txtreportpath");
						sTargetURL = iscreenobjectlauncher.LaunchScreenObject("ezreports", "ezreports","ims_athblkdncn", "ath_blk_dncn",sControlID);
						return true;				
					// Service task: it marks the last task type TRANS, runs the extension hooks
					// around ExecuteService and returns the resulting status.
					case  "cdcmainenauthortr":
						icontext.SetContextValue("SCT_LASTTASK_TYPE","TRANS");
						if(bActEx)
						{
							objActEx.PerformTask_After_Context (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker);
						}
						if(bActEx)
						{
							objActEx.PerformTask_Before_ExecuteService (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker);
						}
						bExecutionStatus = ExecuteService("cdcblkautsrauthor");
						if(bActEx)
						{
							// bExecutionStatus is passed by ref, so the after-service hook can
							// turn a failure into success or the reverse before the check below.
							objActEx.PerformTask_After_ExecuteService (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker,ref bExecutionStatus);
						}
						if(!bExecutionStatus )
						{
							return false;
						}
						return true;					
					// Same flow as the service task above, but with task type UI and the
					// cdcblkautsrbatchn service.
					case  "cdcmainenbatchnui":
						icontext.SetContextValue("SCT_LASTTASK_TYPE","UI");
						if(bActEx)
						{
							objActEx.PerformTask_After_Context (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker);
						}
						if(bActEx)
						{
							objActEx.PerformTask_Before_ExecuteService (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker);
						}
						bExecutionStatus = ExecuteService("cdcblkautsrbatchn");
						if(bActEx)
						{
							objActEx.PerformTask_After_ExecuteService (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker,ref bExecutionStatus);
						}
						if(!bExecutionStatus )
						{
							return false;
						}
						return true;					
					// Account-code help: it subscribes a link to the help screen and passes the
					// GUID, hidden fields, OU instance and timestamp as solicited data. Only
					// txtaccountcodehdr uses FA_SolicitAndPublishData instead of FA_SolicitData.
					case  "cdcmainenaccouthp":
						icontext.SetContextValue("SCT_LASTTASK_TYPE","HELP");
						nLinkInst = idatabroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "asopcoaaddcoa", "asopcoahlpcoajv", "336607");
						idatabroker.SubscribeData(nLinkInst,"accountcodeml", FlowAttribute.FA_SolicitAndPublishData, false, "ath_blk_dncn", "txtaccountcodehdr", "txtaccountcodehdr");
						idatabroker.SubscribeData(nLinkInst,"guid", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnguid", "hdnguid");
						idatabroker.SubscribeData(nLinkInst,"hidden_control1", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnhid1", "hdnhid1");
						idatabroker.SubscribeData(nLinkInst,"hidden_control2", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnhid2", "hdnhid2");
						idatabroker.SubscribeData(nLinkInst,"ouinstid", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnouid", "hdnouid");
						idatabroker.SubscribeData(nLinkInst,"timestamp", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdntimestamp", "hdntimestamp");
						sTargetURL = iscreenobjectlauncher.LaunchScreenObject("asopcoaaddcoa", "asopcoahlpcoajv","ims_athblkdncn", "ath_blk_dncn",sControlID);
						return true;				
					// Batch-number help: same pattern, with txtbatch_no subscribed as
					// solicit-and-publish and the scheme code sent along as solicited data.
					case  "cdcmainenbatchnhp":
						icontext.SetContextValue("SCT_LASTTASK_TYPE","HELP");
						nLinkInst = idatabroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "ims_cdcnadddcn", "selectdrcrnote", "335058");
						idatabroker.SubscribeData(nLinkInst,"batchno", FlowAttribute.FA_SolicitAndPublishData, false, "ath_blk_dncn", "txtbatch_no", "txtbatch_no");
						idatabroker.SubscribeData(nLinkInst,"guid", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnguid", "hdnguid");
						idatabroker.SubscribeData(nLinkInst,"hidden1", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnhid1", "hdnhid1");
						idatabroker.SubscribeData(nLinkInst,"hidden2", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnhid2", "hdnhid2");
						idatabroker.SubscribeData(nLinkInst,"schemecode", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "txtscheme_code", "txtscheme_code");
						idatabroker.SubscribeData(nLinkInst,"timestamp", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdntimestamp", "hdntimestamp");
						sTargetURL = iscreenobjectlauncher.LaunchScreenObject("ims_cdcnadddcn", "selectdrcrnote","ims_athblkdncn", "ath_blk_dncn",sControlID);
						return true;				
					// Usage help: same pattern, with txtusagehdr as the solicit-and-publish field.
					// It sends no hid1 value, unlike the account-code help.
					case  "cdcmainenusagehhp":
						icontext.SetContextValue("SCT_LASTTASK_TYPE","HELP");
						nLinkInst = idatabroker.SubscribeLink("ims_athblkdncn", "ath_blk_dncn", "ard_1addaddlac", "ard_1addhlpusg", "249");
						idatabroker.SubscribeData(nLinkInst,"guid", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnguid", "hdnguid");
						idatabroker.SubscribeData(nLinkInst,"hidden_control2", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnhid2", "hdnhid2");
						idatabroker.SubscribeData(nLinkInst,"ouinstid", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdnouid", "hdnouid");
						idatabroker.SubscribeData(nLinkInst,"timestamp", FlowAttribute.FA_SolicitData, false, "ath_blk_dncn", "hdntimestamp", "hdntimestamp");
						idatabroker.SubscribeData(nLinkInst,"usageid", FlowAttribute.FA_SolicitAndPublishData, false, "ath_blk_dncn", "txtusagehdr", "txtusagehdr");
						sTargetURL = iscreenobjectlauncher.LaunchScreenObject("ard_1addaddlac", "ard_1addhlpusg","ims_athblkdncn", "ath_blk_dncn",sControlID);
						return true;				
					// Control-extension link: when bCE is set, the extension runs the task and its
					// result is returned directly, without the end hook. Otherwise the end hook
					// runs and the method returns true.
					case  "tskstdclink":
						sTargetURL = string.Empty;
						if(bCE)
						{
							return oCE.ExecuteCETask(this,"ims_athblkdncn","ath_blk_dncn",sControlID,sEventDetails,out sTargetURL);
						}
						if(bActEx)
						{
							objActEx.PerformTask_End (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker , ref bExecutionStatus);
						}
						return true;
					// Dynamic link: the hidden itk_select_link_hv value is stored as the dynamic
					// event name and is also passed as the link to execute. If bLink is not set,
					// only the end hook runs and the method returns true.
					case  "tskstdlink":
						sTargetURL = string.Empty;
						if(bLink)
						{
							SetContextValue("ICT_DYNAMIC_EVENTNAME",m_conitk_select_link.GetControlValue("itk_select_link_hv"));
							return oDlink.ExecuteDynamicLinkTask("ims_athblkdncn","ath_blk_dncn",sControlID,m_conitk_select_link.GetControlValue("itk_select_link_hv"),string.Empty,out sTargetURL);
						}
						if(bActEx)
						{
							objActEx.PerformTask_End (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker , ref bExecutionStatus);
						}
						return true;
					// Unknown events go to the base class when iEDKEIExists, which skips the end
					// hook. Without it, the end hook runs and the method still returns true, so an
					// unrecognized event name is not reported as a failure.
					default:
						if(base.iEDKEIExists)
						{
							return base.PerformTask(sControlID, sEventName, sEventDetails, out sTargetURL);
						}
						else
						{
							if(bActEx)
							{
								objActEx.PerformTask_End (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref icontext, ref session ,ref imessage,ref iscreenobjectlauncher,ref idatabroker , ref bExecutionStatus);
							}
							return true;
						}
				}
			}
			catch(Exception exp)
			{
				// The error hook takes sTargetURL as out, so it decides the URL seen after a
				// failure; the method itself then returns false.
				if(bActEx)
				{
					objActEx.PerformTask_ErrHdlr (sControlID, sEventName, sEventDetails, out sTargetURL, ref htContextItems, ref exp );
				}
				// The message records the control, event name and event details of the failing
				// event.
				FillMessageObject("ath_blk_dncn : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")","ILBO0009", exp.Message);
				return false;
			}
		}
	}
}
