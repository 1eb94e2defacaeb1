/*
 * Builds a server-side screen object that holds one field per on-screen control, gives each
 * control a string identity and a control type, and can clear and rebuild them. The constructor
 * creates the controls, loads dynamic-link data, control extensions and an application callout
 * whose result can switch on an extension object. It then reads the session manager from the HTTP
 * session, loads the screen definition, runs AddViewInfo and InitializeControls, and writes six
 * descriptive context values. When the extension object is active, it is called at the start and
 * end of the constructor, InitializeControls and ResetControls, and on their errors, and always
 * receives the shared htContextItems dictionary by ref. ResetControls clears the controls and then
 * reruns InitializeControls.
 */
namespace ims_athblkdncn
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Web;
	using Ramco.VW.RT.AsyncResult;
	using Ramco.VW.RT.Web.Core;
	using Ramco.VW.RT.Web.Controls;
	using Ramco.VW.RT.State;
	using Plf.Itk.Ramco.Callout;
	using Plf.Ui.Ramco.Utility;
	using Plf.Ramco.WebCallout.Interface;
	
	
	
	[System.SerializableAttribute()]
	internal sealed partial class ath_blk_dncn : CILBO
	{
		
		/// <summary>
		/// Extension object created by reflection in the constructor; it is called only while
		/// bActEx is true, so it is null whenever the flag is false.
		/// </summary>
		private IIlboCallOut objActEx;
		
		private ApplicationCallOut oAppCallOut;
		
		/// <summary>
		/// True only when the callout result starts with "y" or "Y" and the extension instance was
		/// created without an exception.
		/// </summary>
		private bool bActEx;
		
		/// <summary>
		/// Set from the second character of the callout result, with the same case-insensitive "y"
		/// test as bActEx.
		/// </summary>
		private bool bClientEx;
		
		private EzReport oReportCtrl;
		
		/// <summary>
		/// Created in the constructor's try block and released and set to null by Clear.
		/// </summary>
		private ControlState ctrlState;
		
		private CustomURL oCustomURL;
		
		private ControlExtensions oCE;
		
		private bool bCE;
		
		/// <summary>
		/// Holds the link data loaded in the constructor; Clear releases it and sets it to null.
		/// </summary>
		private DynamicLink oDlink;
		
		/// <summary>
		/// Result of InitializeLinkData for this component, activity and screen.
		/// </summary>
		private bool bLink;
				
		public ath_blk_dncn()
		{
			m_conrvwrt_cctxt_component = new Edit();
			m_conrvwrt_cctxt_ou = new Edit();
			m_conrvwrt_lctxt_ou = new Edit();
			m_contxtreportid = new Edit();
			m_contxtreportparamvalue = new Edit();
			m_contxtreportpath = new Edit();
			m_conchksbinvoiceformat = new Check();
			m_condspbatch_date = new Edit();
			m_condspbill_type = new Edit();
			m_condspcompany_code = new Edit();
			m_condspcompany_name = new Edit();
			m_condspcreated_by = new Edit();
			m_condspcreated_date = new Edit();
			m_condspfinance_book = new Edit();
			m_condspfinance_book_description = new Edit();
			m_condspfinance_book_posting_date = new Edit();
			m_condspfinancebook = new Edit();
			m_condspfinancebookdescr = new Edit();
			m_condspfrequency = new Edit();
			m_condspgeneration_type = new Edit();
			m_condsplast_modified_by = new Edit();
			m_condsplast_modified_date = new Edit();
			m_condspperiod = new Edit();
			m_condspscheme_name = new Edit();
			m_condspstatus = new Edit();
			m_condspyeare = new Edit();
			m_conhdnattachnotes = new Edit();
			m_conhdnguid = new Edit();
			m_conhdnhdnrt_stcontrol = new Edit();
			m_conhdnhid1 = new Edit();
			m_conhdnhid2 = new Edit();
			m_conhdnhid3 = new Edit();
			m_conhdnouid = new Edit();
			m_conhdntaxcalculationsummary = new Edit();
			m_conhdntimestamp = new Edit();
			m_conitk_date_01 = new Edit();
			m_conitk_date_02 = new Edit();
			m_conitk_datetime_01 = new Edit();
			m_conitk_datetime_02 = new Edit();
			m_conitk_longtext_01 = new Edit();
			m_conitk_numeric_01 = new Edit();
			m_conitk_numeric_02 = new Edit();
			m_conitk_numeric_03 = new Edit();
			m_conitk_numeric_04 = new Edit();
			m_conitk_select_link = new Combo();
			m_conitk_text_01 = new Edit();
			m_conitk_text_02 = new Edit();
			m_conitk_text_03 = new Edit();
			m_conitk_text_04 = new Edit();
			m_conitk_text_05 = new Edit();
			m_conmlgrid = new Multiline();
			m_contxtaccountcodehdr = new Edit();
			m_contxtbatch_no = new Edit();
			m_contxtduedate = new Edit();
			m_contxtscheme_code = new Edit();
			m_contxtusagehdr = new Edit();
			htContextItems = new System.Collections.Generic.Dictionary<string, object>();
			plfrt_glv_ctrlpublish = new Edit();
			oDDTask = new DataDrivenTask();
			
			//IsPreProcess3
			base.IsPreProcess3 = true;
			
			//-- GATEWAY IMPLEMENTATION => DYNAMIC LINK ENABLE --Start--
			oDlink = new DynamicLink();
			bLink = oDlink.InitializeLinkData("NCDCN", "ims_athblkdncn", "ath_blk_dncn");
			//-- GATEWAY IMPLEMENTATION => DYNAMIC LINK ENABLE --End--
			//-- CONTROL EXTENSION --Start--
			oCE = new ControlExtensions();
			// The last argument is passed as an empty string.
			bCE = oCE.InitializeCETable("NCDCN", "ims_athblkdncn", "ath_blk_dncn", string.Empty);
			
			//-- ACTIVITY EXTENSION --Start--
			string aResult = string.Empty;
			oAppCallOut = new ApplicationCallOut();
			// The returned string is read as positional flags: character 0 switches the extension
			// object and character 1 sets bClientEx. For example, "yn" enables the extension
			// object and leaves bClientEx false.
			aResult = oAppCallOut.GetApplicationCallOut("NCDCN", "ims_athblkdncn", string.Empty, "ath_blk_dncn", 0, null);
			
			// A null or empty result leaves both flags false, so no extension hooks are ever
			// called.
			if (!string.IsNullOrEmpty(aResult))
			{
				// The compare ignores case, so "Y" and "y" both count. The code expects at least
				// two characters once the string is non-empty, because the second character is
				// read below.
				if (string.Compare(aResult.Substring(0, 1), "y", true) == 0)
				{
					this.bActEx = true;
					try
					{
						//Data Structure Enhancement
						objActEx = (IIlboCallOut)Activator.CreateInstance("ims_athblkdncn_", "ims_athblkdncn_.ath_blk_dncn").Unwrap();
					}
					catch (Exception)
					{
						// Any failure, such as a missing assembly or a failed cast, switches the
						// hooks off so the constructor goes on without them.
						this.bActEx = false;
					}
				}
				
				if (string.Compare(aResult.Substring(1, 1), "y", true) == 0)
				{
					this.bClientEx = true;
				}
			}
			
			// The callout object is needed only to read the flag string, so it is disposed right
			// after.
			oAppCallOut.Dispose();
			//-- ACTIVITY EXTENSION --End--
			
			//Start EP_ACTIVITY_EXTENSION - CONSTRUCTOR_START    
			if (this.bActEx)
			{
				// This hook runs before the try block, so an exception thrown here leaves the
				// constructor without the rewrapping done below.
				objActEx.Constructor_Start(ref htContextItems);
			}
			
			try
			{
				//Instantiate the controls
				ctrlState = new ControlState();
				oReportCtrl = new EzReport();
				
				// Needs a current HTTP request with session state holding a "SessionManager"
				// entry. If either is absent, the resulting exception is caught below and
				// rethrown.
				ISessionManager objISessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
				IContext objIContext = objISessionManager.GetContextObject();
				oCustomURL = new CustomURL();
				// The context object is passed by ref, so IsCustomised can replace it.
				oCustomURL.IsCustomised(ref objIContext, "NCDCN", "ims_athblkdncn", "ath_blk_dncn");
				// The definition is loaded before AddViewInfo and InitializeControls, which follow
				// in this order with an extension hook after each.
				base.LoadILBODefinition("NCDCN", "ims_athblkdncn", "ath_blk_dncn");
				
				AddViewInfo();
				if (this.bActEx)
				{
					objActEx.Constructor_After_AddViewInfo(ref htContextItems);
				}
				
				InitializeControls();
				if (this.bActEx)
				{
					objActEx.Constructor_After_InitializeControls(ref htContextItems);
				}
				
				
				// Descriptive context values for the component, activity and screen. They are
				// written after the controls are initialised and before the final constructor
				// hook.
				this.SetContextValue("ICT_COMPONENTNAME", "NCDCN");
				this.SetContextValue("ICT_COMPONENTDESCRIPTION", "IMS Customer Credit Debit Note");
				this.SetContextValue("ICT_ACTIVITYNAME", "ims_athblkdncn");
				this.SetContextValue("ICT_ACTIVITYDESCRIPTION", "Authorise Bulk Debit/Credit Note Generation");
				this.SetContextValue("ICT_ILBOCODE", "ath_blk_dncn");
				this.SetContextValue("ICT_ILBODESCRIPTION", "Authorise Bulk Debit / Credit Note");
				
				if (this.bActEx)
				{
					objActEx.Constructor_End(ref htContextItems);
				}
				//End EP_ACTIVITY_EXTENSION - CONSTRUCTOR_END   
				
			}
			catch (System.Exception exp)
			{
				// The new exception keeps the original message and carries the original as its
				// inner exception, so the stack trace is not lost.
				throw new Exception(exp.Message, exp);
			}
		}
		
		private Edit m_conrvwrt_cctxt_component;
		
		private Edit m_conrvwrt_cctxt_ou;
		
		private Edit m_conrvwrt_lctxt_ou;
		
		private Edit m_contxtreportid;
		
		private Edit m_contxtreportparamvalue;
		
		private Edit m_contxtreportpath;
		
		private Check m_conchksbinvoiceformat;
		
		private Edit m_condspbatch_date;
		
		private Edit m_condspbill_type;
		
		private Edit m_condspcompany_code;
		
		private Edit m_condspcompany_name;
		
		private Edit m_condspcreated_by;
		
		private Edit m_condspcreated_date;
		
		private Edit m_condspfinance_book;
		
		private Edit m_condspfinance_book_description;
		
		private Edit m_condspfinance_book_posting_date;
		
		private Edit m_condspfinancebook;
		
		private Edit m_condspfinancebookdescr;
		
		private Edit m_condspfrequency;
		
		private Edit m_condspgeneration_type;
		
		private Edit m_condsplast_modified_by;
		
		private Edit m_condsplast_modified_date;
		
		private Edit m_condspperiod;
		
		private Edit m_condspscheme_name;
		
		private Edit m_condspstatus;
		
		private Edit m_condspyeare;
		
		private Edit m_conhdnattachnotes;
		
		private Edit m_conhdnguid;
		
		private Edit m_conhdnhdnrt_stcontrol;
		
		private Edit m_conhdnhid1;
		
		private Edit m_conhdnhid2;
		
		private Edit m_conhdnhid3;
		
		private Edit m_conhdnouid;
		
		private Edit m_conhdntaxcalculationsummary;
		
		private Edit m_conhdntimestamp;
		
		private Edit m_conitk_date_01;
		
		private Edit m_conitk_date_02;
		
		private Edit m_conitk_datetime_01;
		
		private Edit m_conitk_datetime_02;
		
		private Edit m_conitk_longtext_01;
		
		private Edit m_conitk_numeric_01;
		
		private Edit m_conitk_numeric_02;
		
		private Edit m_conitk_numeric_03;
		
		private Edit m_conitk_numeric_04;
		
		private Combo m_conitk_select_link;
		
		private Edit m_conitk_text_01;
		
		private Edit m_conitk_text_02;
		
		private Edit m_conitk_text_03;
		
		private Edit m_conitk_text_04;
		
		private Edit m_conitk_text_05;
		
		private Multiline m_conmlgrid;
		
		private Edit m_contxtaccountcodehdr;
		
		private Edit m_contxtbatch_no;
		
		private Edit m_contxtduedate;
		
		private Edit m_contxtscheme_code;
		
		private Edit m_contxtusagehdr;

		private Dictionary<string, object> htContextItems;

		private Edit plfrt_glv_ctrlpublish;
        
		private DataDrivenTask oDDTask;
		
		
		/// <summary>
		/// Releases only the control state and the dynamic-link data, not the screen controls. Each
		/// field is checked and set to null, so a second call does nothing.
		/// </summary>
		public void Clear()
		{
			if (ctrlState != null)
			{
				ctrlState.Clear();
				ctrlState = null;
			}
			
			if (oDlink != null)
			{
				oDlink.Clear();
				oDlink = null;
			}
		}
		/// <summary>
		/// Registers each control under the identity string used by the screen definition, together
		/// with its control type. It is called by the constructor and again by ResetControls after
		/// the controls are cleared.
		/// </summary>
		private void InitializeControls()
		{
			//Start EP_ACTIVITY_EXTENSION - INITIALIZECONTROLS_START    
			if (this.bActEx)
			{
				objActEx.InitializeControls_Start(ref htContextItems);
			}
			
			try
			{
				this.plfrt_glv_ctrlpublish.SetIdentity("plfrt_glv_ctrlpublish", ControlType.Standard);
				this.m_contxtreportid.SetIdentity("reportid", ControlType.Standard);
				this.m_contxtreportparamvalue.SetIdentity("reportparamvalue", ControlType.Standard);
				this.m_contxtreportpath.SetIdentity("reportpath", ControlType.Standard);
				this.m_conchksbinvoiceformat.SetIdentity("chksbinvoiceformat", ControlType.Check);
				this.m_condspbatch_date.SetIdentity("dspbatch_date", ControlType.Display);
				this.m_condspbill_type.SetIdentity("dspbill_type", ControlType.Display);
				this.m_condspcompany_code.SetIdentity("dspcompany_code", ControlType.Display);
				this.m_condspcompany_name.SetIdentity("dspcompany_name", ControlType.Display);
				this.m_condspcreated_by.SetIdentity("dspcreated_by", ControlType.Display);
				this.m_condspcreated_date.SetIdentity("dspcreated_date", ControlType.Display);
				this.m_condspfinance_book.SetIdentity("dspfinance_book", ControlType.Display);
				this.m_condspfinance_book_description.SetIdentity("dspfinance_book_description", ControlType.Display);
				this.m_condspfinance_book_posting_date.SetIdentity("dspfinance_book_posting_date", ControlType.Standard);
				this.m_condspfinancebook.SetIdentity("dspfinancebook", ControlType.Display);
				this.m_condspfinancebookdescr.SetIdentity("dspfinancebookdescr", ControlType.Display);
				this.m_condspfrequency.SetIdentity("dspfrequency", ControlType.Display);
				this.m_condspgeneration_type.SetIdentity("dspgeneration_type", ControlType.Display);
				this.m_condsplast_modified_by.SetIdentity("dsplast_modified_by", ControlType.Display);
				this.m_condsplast_modified_date.SetIdentity("dsplast_modified_date", ControlType.Display);
				this.m_condspperiod.SetIdentity("dspperiod", ControlType.Display);
				this.m_condspscheme_name.SetIdentity("dspscheme_name", ControlType.Display);
				this.m_condspstatus.SetIdentity("dspstatus", ControlType.Display);
				this.m_condspyeare.SetIdentity("dspyeare", ControlType.Display);
				this.m_conhdnattachnotes.SetIdentity("hdnattachnotes", ControlType.Standard);
				this.m_conhdnguid.SetIdentity("hdnguid", ControlType.Standard);
				this.m_conhdnhdnrt_stcontrol.SetIdentity("hdnhdnrt_stcontrol", ControlType.Standard);
				this.m_conhdnhid1.SetIdentity("hdnhid1", ControlType.Standard);
				this.m_conhdnhid2.SetIdentity("hdnhid2", ControlType.Standard);
				this.m_conhdnhid3.SetIdentity("hdnhid3", ControlType.Standard);
				this.m_conhdnouid.SetIdentity("hdnouid", ControlType.Standard);
				this.m_conhdntaxcalculationsummary.SetIdentity("hdntaxcalculationsummary", ControlType.Standard);
				this.m_conhdntimestamp.SetIdentity("hdntimestamp", ControlType.Standard);
				this.m_conitk_date_01.SetIdentity("itk_date_01", ControlType.Standard);
				this.m_conitk_date_02.SetIdentity("itk_date_02", ControlType.Standard);
				this.m_conitk_datetime_01.SetIdentity("itk_datetime_01", ControlType.Standard);
				this.m_conitk_datetime_02.SetIdentity("itk_datetime_02", ControlType.Standard);
				this.m_conitk_longtext_01.SetIdentity("itk_longtext_01", ControlType.Notepad);
				this.m_conitk_numeric_01.SetIdentity("itk_numeric_01", ControlType.Standard);
				this.m_conitk_numeric_02.SetIdentity("itk_numeric_02", ControlType.Standard);
				this.m_conitk_numeric_03.SetIdentity("itk_numeric_03", ControlType.Standard);
				this.m_conitk_numeric_04.SetIdentity("itk_numeric_04", ControlType.Standard);
				this.m_conitk_select_link.SetIdentity("itk_select_link", ControlType.Combo);
				this.m_conitk_text_01.SetIdentity("itk_text_01", ControlType.Notepad);
				this.m_conitk_text_02.SetIdentity("itk_text_02", ControlType.Standard);
				this.m_conitk_text_03.SetIdentity("itk_text_03", ControlType.Standard);
				this.m_conitk_text_04.SetIdentity("itk_text_04", ControlType.Standard);
				this.m_conitk_text_05.SetIdentity("itk_text_05", ControlType.Standard);
				this.m_conmlgrid.SetIdentity("mlgrid", ControlType.Multiline);
				this.m_contxtaccountcodehdr.SetIdentity("txtaccountcodehdr", ControlType.Standard);
				this.m_contxtbatch_no.SetIdentity("txtbatch_no", ControlType.Standard);
				this.m_contxtduedate.SetIdentity("txtduedate", ControlType.Standard);
				this.m_contxtscheme_code.SetIdentity("txtscheme_code", ControlType.Display);
				this.m_contxtusagehdr.SetIdentity("txtusagehdr", ControlType.Standard);
				// The check box stores "1" when ticked and "0" when not.
				this.m_conchksbinvoiceformat.SetContextValue("CCT_ON_STATE_VALUE", "1");
				this.m_conchksbinvoiceformat.SetContextValue("CCT_OFF_STATE_VALUE", "0");
				// The base class initialisation runs only when this inherited flag is true, and it
				// runs after the local identities are set.
				if (this.iEDKEIExists == true)
				{
					base.InitializeControls();
				}
				//Start EP_ACTIVITY_EXTENSION - INITIALIZECONTROLS_END    
				if (this.bActEx)
				{
					objActEx.InitializeControls_End(ref htContextItems);
				}
				//End EP_ACTIVITY_EXTENSION - INITIALIZECONTROLS_END  
			}
			catch (System.Exception exp)
			{
				// The handler gets the exception by ref, so it may replace it. The message
				// recorded and rethrown below then comes from the replacement.
				if (this.bActEx)
				{
					objActEx.InitializeControls_ErrHdlr(ref htContextItems, ref exp);
				}
				// Records the failure with code ILBO0001 and the method name before wrapping and
				// rethrowing.
				this.FillMessageObject("ath_blk_dncn : InitializeControls()", "ILBO0001", exp.Message);
				throw new Exception(exp.Message, exp);
			}
		}
		
		/// <summary>
		/// Empties the controls and rebuilds their setup. When the extension object is active, its
		/// ResetControls_Start and ResetControls_End hooks wrap the InitializeControls hooks that
		/// run inside.
		/// </summary>
		public override void ResetControls()
		{
			//Start EP_ACTIVITY_EXTENSION - RESETCONTROLS_START    
			if (this.bActEx)
			{
				objActEx.ResetControls_Start(ref htContextItems);
			}
			
			try
			{
				this.m_contxtreportid.Clear();
				this.m_contxtreportparamvalue.Clear();
				this.m_contxtreportpath.Clear();
				this.m_conchksbinvoiceformat.Clear();
				this.m_condspbatch_date.Clear();
				this.m_condspbill_type.Clear();
				this.m_condspcompany_code.Clear();
				this.m_condspcompany_name.Clear();
				this.m_condspcreated_by.Clear();
				this.m_condspcreated_date.Clear();
				this.m_condspfinance_book.Clear();
				this.m_condspfinance_book_description.Clear();
				this.m_condspfinance_book_posting_date.Clear();
				this.m_condspfinancebook.Clear();
				this.m_condspfinancebookdescr.Clear();
				this.m_condspfrequency.Clear();
				this.m_condspgeneration_type.Clear();
				this.m_condsplast_modified_by.Clear();
				this.m_condsplast_modified_date.Clear();
				this.m_condspperiod.Clear();
				this.m_condspscheme_name.Clear();
				this.m_condspstatus.Clear();
				this.m_condspyeare.Clear();
				this.m_conhdnattachnotes.Clear();
				this.m_conhdnguid.Clear();
				this.m_conhdnhdnrt_stcontrol.Clear();
				this.m_conhdnhid1.Clear();
				this.m_conhdnhid2.Clear();
				this.m_conhdnhid3.Clear();
				this.m_conhdnouid.Clear();
				this.m_conhdntaxcalculationsummary.Clear();
				this.m_conhdntimestamp.Clear();
				this.m_conitk_date_01.Clear();
				this.m_conitk_date_02.Clear();
				this.m_conitk_datetime_01.Clear();
				this.m_conitk_datetime_02.Clear();
				this.m_conitk_longtext_01.Clear();
				this.m_conitk_numeric_01.Clear();
				this.m_conitk_numeric_02.Clear();
				this.m_conitk_numeric_03.Clear();
				this.m_conitk_numeric_04.Clear();
				this.m_conitk_select_link.Clear();
				this.m_conitk_text_01.Clear();
				this.m_conitk_text_02.Clear();
				this.m_conitk_text_03.Clear();
				this.m_conitk_text_04.Clear();
				this.m_conitk_text_05.Clear();
				this.m_conmlgrid.Clear();
				this.m_contxtaccountcodehdr.Clear();
				this.m_contxtbatch_no.Clear();
				this.m_contxtduedate.Clear();
				this.m_contxtscheme_code.Clear();
				this.m_contxtusagehdr.Clear();
				this.plfrt_glv_ctrlpublish.Clear();
				// Rerunning the initialisation reapplies the identities and the check box on/off
				// values after the clearing above. If it fails, the error is reported once as
				// ILBO0001 inside InitializeControls and then again as ILBO0002 by the handler
				// below, wrapped a second time.
				this.InitializeControls();
				//Start EP_ACTIVITY_EXTENSION - RESETCONTROLS_END    
				if (this.bActEx)
				{
					objActEx.ResetControls_End(ref htContextItems);
				}
				//End EP_ACTIVITY_EXTENSION - RESETCONTROLS_END    
			}
			catch (System.Exception exp)
			{
				
				if (this.bActEx)
				{
					objActEx.ResetControls_ErrHdlr(ref htContextItems, ref exp);
				}
				
				// Records the failure with code ILBO0002 before wrapping and rethrowing; the
				// message comes from exp after the error hook, which may have replaced it.
				this.FillMessageObject("ath_blk_dncn : ResetControls()", "ILBO0002", exp.Message);
				throw new Exception(exp.Message, exp);
			}
		}
	}
}
