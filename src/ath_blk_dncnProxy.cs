/*
 * Runs one of three named back-end services for the ath_blk_dncn screen. It tells a service
 * executor, taken from the session, which screen controls and grid columns feed each service
 * field, runs the service, then passes the output into screen state. ExecuteService lowercases the
 * requested name and picks a branch. Each branch sets the execution context, then a series of
 * segments, each followed by the data-source bindings under it, and only then runs the service.
 * The three branches share the extension-header and state segments but bind different header
 * fields, and only one sends grid rows in as well as reading them back. Optional hooks on objActEx
 * bracket the work when bActEx is set, and any exception is passed to FillMessageObject before
 * being rethrown.
 */
namespace ims_athblkdncn
{
	using System;

	/// <summary>
	/// Description of ims_athblkdncn.ath_blk_dncn.
	/// </summary>
	internal sealed partial class ath_blk_dncn : Ramco.VW.RT.Web.Core.CILBO
	{
		/// <summary>
		/// Returns the executor's success flag for a recognised service name. For any other name it
		/// either defers to the two-argument ExecuteService overload or throws. The dispatch
		/// compares sServiceName.ToLower() with lowercase literals, so "CDCBLKAUTSRFET" and
		/// "cdcblkautsrfet" take the same branch; ToLower uses the current culture. Each call
		/// fetches the executor from session again and sets its context and bindings anew before
		/// running it.
		/// </summary>
		protected override bool ExecuteService(string sServiceName)
		{
			// Filled from GetLastOutMTD after execution. It is read whatever the result, but
			// handed to ProcessState only on success.
			System.String sMTDOut = null;
			// Starts true so that the direct executor path below runs
			// objExecutor.ExecuteService(). It then holds the service's result, which is also the
			// value this method returns.
			bool bHasExecuted = true;
			// Tag passed to ctrlState.ProcessState in the authorize and batch branches. The fetch
			// branch assigns it but passes a fixed tag instead.
			System.String strTagId = null;
			try
			{
				// The start hook receives the name by ref, so if it changes the name, the branch
				// comparisons below see the new value.
				if (bActEx)
				{
					objActEx.ExecuteService_Start(ref sServiceName);
				}
				// The session manager is kept in ASP.NET session state under "SessionManager". If
				// the entry is absent, the cast yields null and the next line throws
				// NullReferenceException. An entry of another type fails the cast with
				// InvalidCastException, and a null HttpContext.Current also throws here. Each of
				// these lands in the catch block and is passed to FillMessageObject with code
				// ILBO0019.
				Ramco.VW.RT.Web.Core.ISessionManager objSessionManager = (Ramco.VW.RT.Web.Core.ISessionManager) System.Web.HttpContext.Current.Session["SessionManager"];
				// One executor serves whichever branch runs. Each branch calls it in a fixed
				// order: execution context first, then segments with their bindings, and execution
				// last, with output read only after that.
				Ramco.VW.RT.Web.Core.IServiceExecutor objExecutor = objSessionManager.GetServiceExecutor();
				// A null sServiceName throws NullReferenceException here, before any branch is
				// chosen. The catch block then builds its message with an empty name, because
				// string concatenation treats null as empty.
				if (sServiceName.ToLower() == "cdcblkautsrauthor")
				{
					// Set before execution so that the same value reaches ProcessState after a
					// successful run.
					strTagId = "cdcmainenauthortr";
					// Opens the context for the segments and bindings that follow. The first
					// argument is lowercase here, while ProcessState below receives the uppercase
					// "NCDCN".
					objExecutor.SetExecutionContext("ncdcn","cdcblkautsrauthor","ims_athblkdncn","ath_blk_dncn");
					// Header segment. The third argument is false for the header, extension-header
					// and state segments and true only for the grid segments. InOut means these
					// fields are both sent to the service and written back from it. The bindings
					// after this call, up to the next SetSegmentContext, are this segment's
					// fields.
					objExecutor.SetSegmentContext("_hseg","2",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					// Each binding maps a service field name (first argument) to a control on
					// ath_blk_dncn (fourth) and a view on it (fifth); for header fields the
					// control and view ids match. The sixth argument is empty for text and date
					// fields and carries a format name only for amount and numeric fields.
					objExecutor.SetServiceDataSource("accountcodehdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtaccountcodehdr","txtaccountcodehdr",string.Empty);
					objExecutor.SetServiceDataSource("attachnotes",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnattachnotes","hdnattachnotes",string.Empty);
					objExecutor.SetServiceDataSource("batch_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspbatch_date","dspbatch_date",string.Empty);
					objExecutor.SetServiceDataSource("batch_no",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtbatch_no","txtbatch_no",string.Empty);
					objExecutor.SetServiceDataSource("bill_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspbill_type","dspbill_type",string.Empty);
					objExecutor.SetServiceDataSource("company_code",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcompany_code","dspcompany_code",string.Empty);
					objExecutor.SetServiceDataSource("company_name",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcompany_name","dspcompany_name",string.Empty);
					objExecutor.SetServiceDataSource("created_by",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcreated_by","dspcreated_by",string.Empty);
					objExecutor.SetServiceDataSource("created_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcreated_date","dspcreated_date",string.Empty);
					objExecutor.SetServiceDataSource("duedate",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtduedate","txtduedate",string.Empty);
					objExecutor.SetServiceDataSource("finance_book",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book","dspfinance_book",string.Empty);
					objExecutor.SetServiceDataSource("finance_book_description",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book_description","dspfinance_book_description",string.Empty);
					objExecutor.SetServiceDataSource("finance_book_posting_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book_posting_date","dspfinance_book_posting_date",string.Empty);
					objExecutor.SetServiceDataSource("financebook",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinancebook","dspfinancebook",string.Empty);
					objExecutor.SetServiceDataSource("financebookdescr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinancebookdescr","dspfinancebookdescr",string.Empty);
					objExecutor.SetServiceDataSource("frequency",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfrequency","dspfrequency",string.Empty);
					objExecutor.SetServiceDataSource("generation_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspgeneration_type","dspgeneration_type",string.Empty);
					objExecutor.SetServiceDataSource("guid",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnguid","hdnguid",string.Empty);
					objExecutor.SetServiceDataSource("hid1",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid1","hdnhid1",string.Empty);
					objExecutor.SetServiceDataSource("hid2",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid2","hdnhid2",string.Empty);
					objExecutor.SetServiceDataSource("hid3",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid3","hdnhid3",string.Empty);
					objExecutor.SetServiceDataSource("last_modified_by",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dsplast_modified_by","dsplast_modified_by",string.Empty);
					objExecutor.SetServiceDataSource("last_modified_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dsplast_modified_date","dsplast_modified_date",string.Empty);
					objExecutor.SetServiceDataSource("ouid",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnouid","hdnouid",string.Empty);
					// The service field refdoc_type is bound to the control dspperiod, so the two
					// names differ. Renaming either side means changing this binding in all three
					// branches.
					objExecutor.SetServiceDataSource("refdoc_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspperiod","dspperiod",string.Empty);
					// sbinvoiceformat is bound only in this branch; the batch and fetch branches
					// neither send nor receive it.
					objExecutor.SetServiceDataSource("sbinvoiceformat",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","chksbinvoiceformat","chksbinvoiceformat",string.Empty);
					objExecutor.SetServiceDataSource("scheme_code",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtscheme_code","txtscheme_code",string.Empty);
					objExecutor.SetServiceDataSource("scheme_name",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspscheme_name","dspscheme_name",string.Empty);
					objExecutor.SetServiceDataSource("status",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspstatus","dspstatus",string.Empty);
					// taxcalculationsummary is bound here and in the fetch branch but not in the
					// batch branch.
					objExecutor.SetServiceDataSource("taxcalculationsummary",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdntaxcalculationsummary","hdntaxcalculationsummary",string.Empty);
					objExecutor.SetServiceDataSource("timestamp",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdntimestamp","hdntimestamp",string.Empty);
					objExecutor.SetServiceDataSource("usagehdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtusagehdr","txtusagehdr",string.Empty);
					// yearhdr maps to control dspyeare. The batch branch repeats this pairing and
					// the fetch branch does not bind yearhdr at all.
					objExecutor.SetServiceDataSource("yearhdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspyeare","dspyeare",string.Empty);
					// Grid input segment, present only in this branch. With FlowAttribute.In,
					// mlgrid rows are sent to the service, and the rows that come back arrive
					// through grid1mlout below, which binds the same columns with Out.
					objExecutor.SetSegmentContext("grid1ml","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.In,false);
					// Grid bindings all use control mlgrid and pick a column with the fifth
					// argument, a numeric key. The keys do not follow field order: customer_code
					// is "1" and adjvoucherno is "12". Keys "8" and "11" are not bound in any
					// branch.
					objExecutor.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","12",string.Empty);
					objExecutor.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","1",string.Empty);
					objExecutor.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","2",string.Empty);
					// The amount columns differential_amt, invoiced_amount and revised_amount
					// carry the PAMT format name in both their In and Out bindings.
					objExecutor.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","3","PAMT");
					objExecutor.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","10",string.Empty);
					objExecutor.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","4","PAMT");
					objExecutor.SetServiceDataSource("invoiceno",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","9",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","16",string.Empty);
					// Grid numerics carry ITKPR_G1 and ITKPR_G2, which differ from the ITKPR_1 to
					// ITKPR_4 names used by the header numerics in le__hdrseg.
					objExecutor.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","17","ITKPR_G1");
					objExecutor.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","18","ITKPR_G2");
					objExecutor.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","13",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","14",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","15",string.Empty);
					// modeflag is bound by the view id "modeflag" rather than a numeric key, and
					// only on the In side. It is sent with each row but has no binding in
					// grid1mlout.
					objExecutor.SetServiceDataSource("modeflag",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","modeflag",string.Empty);
					objExecutor.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","5",string.Empty);
					objExecutor.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","6",string.Empty);
					objExecutor.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.In,"ath_blk_dncn","mlgrid","7","PAMT");
					// Grid output segment with the same columns and keys as grid1ml except
					// modeflag, sixteen bindings in all. They flow Out only, so the service's
					// result rows are mapped back into mlgrid.
					objExecutor.SetSegmentContext("grid1mlout","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.Out,false);
					objExecutor.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","12",string.Empty);
					objExecutor.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","1",string.Empty);
					objExecutor.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","2",string.Empty);
					objExecutor.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","3","PAMT");
					objExecutor.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","10",string.Empty);
					objExecutor.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","4","PAMT");
					objExecutor.SetServiceDataSource("invoiceno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","9",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","16",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","17","ITKPR_G1");
					objExecutor.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","18","ITKPR_G2");
					objExecutor.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","13",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","14",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","15",string.Empty);
					objExecutor.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","5",string.Empty);
					objExecutor.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","6",string.Empty);
					objExecutor.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","7","PAMT");
					// Extension header segment, with its own second argument "3". Its itk_ fields
					// are bound to controls of the same name, without the dsp, txt or hdn prefix
					// the _hseg controls use.
					objExecutor.SetSegmentContext("le__hdrseg","3",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					objExecutor.SetServiceDataSource("itk_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_date_01","itk_date_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_date_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_date_02","itk_date_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_datetime_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_datetime_01","itk_datetime_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_datetime_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_datetime_02","itk_datetime_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_longtext_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_longtext_01","itk_longtext_01",string.Empty);
					// The four header numerics carry ITKPR_1 to ITKPR_4 in order; the other
					// le__hdrseg fields pass an empty format.
					objExecutor.SetServiceDataSource("itk_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_01","itk_numeric_01","ITKPR_1");
					objExecutor.SetServiceDataSource("itk_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_02","itk_numeric_02","ITKPR_2");
					objExecutor.SetServiceDataSource("itk_numeric_03",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_03","itk_numeric_03","ITKPR_3");
					objExecutor.SetServiceDataSource("itk_numeric_04",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_04","itk_numeric_04","ITKPR_4");
					objExecutor.SetServiceDataSource("itk_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_01","itk_text_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_02","itk_text_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_03","itk_text_03",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_04",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_04","itk_text_04",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_05",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_05","itk_text_05",string.Empty);
					// State segment with a single field. The control it binds, hdnhdnrt_stcontrol,
					// is also read directly after execution and passed to ProcessState.
					objExecutor.SetSegmentContext("plf_state_segment","1",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					// The service field hdnrt_stcontrol maps to the control hdnhdnrt_stcontrol,
					// which has an extra hdn prefix on the control side.
					objExecutor.SetServiceDataSource("hdnrt_stcontrol",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhdnrt_stcontrol","hdnhdnrt_stcontrol",string.Empty);
					// When iEDKEIExists is set, execution goes through the two-argument
					// ExecuteService overload, which receives the configured executor and the
					// service name. Otherwise the executor is called directly. Either way the
					// boolean result becomes bHasExecuted.
					if (iEDKEIExists)
					{
						bHasExecuted = ExecuteService(objExecutor,sServiceName);
					}
					else 
					{
						// bHasExecuted is still true from its initialiser here, so the executor
						// always runs on this path.
						if (bHasExecuted)
						{
							// The executor's boolean becomes the branch's return value. A false
							// result skips ProcessState but still reaches the end hook and returns
							// normally. An exception from the executor goes to the catch block
							// instead.
							bHasExecuted = objExecutor.ExecuteService();
						}
					}
					// Read before the success check, whatever the result, but used only when
					// bHasExecuted is true.
					sMTDOut = objExecutor.GetLastOutMTD();
					if (bHasExecuted == true)
					{
						// Passes the output to control state together with the component, screen
						// and service names, this branch's tag and the current value of the hidden
						// state control. That control is bound InOut in plf_state_segment, so its
						// value here is the one after execution.
						ctrlState.ProcessState("NCDCN","ims_athblkdncn","ath_blk_dncn",sMTDOut,sServiceName,strTagId,m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					// The end hook runs on both true and false results but not after an exception.
					// In that case control goes to the catch block, where ExecuteService_ErrHdlr
					// runs instead when bActEx is set.
					if (bActEx)
					{
						objActEx.ExecuteService_End(ref sServiceName);
					}
					// Failure is reported through the returned flag, not by throwing, so callers
					// must check it.
					return bHasExecuted;
				}
				else if (sServiceName.ToLower() == "cdcblkautsrbatchn")
				{
					// Batch branch. It has the same shape as the authorize branch but no grid In
					// segment, so no rows are sent and mlgrid is filled only from the service
					// output.
					strTagId = "cdcmainenbatchnui";
					// Only the second argument changes from the other branches, and it equals the
					// lowercased name this branch matched.
					objExecutor.SetExecutionContext("ncdcn","cdcblkautsrbatchn","ims_athblkdncn","ath_blk_dncn");
					// Header bindings here match the authorize branch except that sbinvoiceformat
					// and taxcalculationsummary are not bound.
					objExecutor.SetSegmentContext("_hseg","2",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					objExecutor.SetServiceDataSource("accountcodehdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtaccountcodehdr","txtaccountcodehdr",string.Empty);
					objExecutor.SetServiceDataSource("attachnotes",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnattachnotes","hdnattachnotes",string.Empty);
					objExecutor.SetServiceDataSource("batch_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspbatch_date","dspbatch_date",string.Empty);
					objExecutor.SetServiceDataSource("batch_no",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtbatch_no","txtbatch_no",string.Empty);
					objExecutor.SetServiceDataSource("bill_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspbill_type","dspbill_type",string.Empty);
					objExecutor.SetServiceDataSource("company_code",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcompany_code","dspcompany_code",string.Empty);
					objExecutor.SetServiceDataSource("company_name",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcompany_name","dspcompany_name",string.Empty);
					objExecutor.SetServiceDataSource("created_by",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcreated_by","dspcreated_by",string.Empty);
					objExecutor.SetServiceDataSource("created_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcreated_date","dspcreated_date",string.Empty);
					objExecutor.SetServiceDataSource("duedate",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtduedate","txtduedate",string.Empty);
					objExecutor.SetServiceDataSource("finance_book",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book","dspfinance_book",string.Empty);
					objExecutor.SetServiceDataSource("finance_book_description",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book_description","dspfinance_book_description",string.Empty);
					objExecutor.SetServiceDataSource("finance_book_posting_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book_posting_date","dspfinance_book_posting_date",string.Empty);
					objExecutor.SetServiceDataSource("financebook",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinancebook","dspfinancebook",string.Empty);
					objExecutor.SetServiceDataSource("financebookdescr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinancebookdescr","dspfinancebookdescr",string.Empty);
					objExecutor.SetServiceDataSource("frequency",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfrequency","dspfrequency",string.Empty);
					objExecutor.SetServiceDataSource("generation_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspgeneration_type","dspgeneration_type",string.Empty);
					objExecutor.SetServiceDataSource("guid",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnguid","hdnguid",string.Empty);
					objExecutor.SetServiceDataSource("hid1",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid1","hdnhid1",string.Empty);
					objExecutor.SetServiceDataSource("hid2",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid2","hdnhid2",string.Empty);
					objExecutor.SetServiceDataSource("hid3",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid3","hdnhid3",string.Empty);
					objExecutor.SetServiceDataSource("last_modified_by",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dsplast_modified_by","dsplast_modified_by",string.Empty);
					objExecutor.SetServiceDataSource("last_modified_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dsplast_modified_date","dsplast_modified_date",string.Empty);
					objExecutor.SetServiceDataSource("ouid",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnouid","hdnouid",string.Empty);
					objExecutor.SetServiceDataSource("refdoc_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspperiod","dspperiod",string.Empty);
					objExecutor.SetServiceDataSource("scheme_code",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtscheme_code","txtscheme_code",string.Empty);
					objExecutor.SetServiceDataSource("scheme_name",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspscheme_name","dspscheme_name",string.Empty);
					objExecutor.SetServiceDataSource("status",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspstatus","dspstatus",string.Empty);
					objExecutor.SetServiceDataSource("timestamp",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdntimestamp","hdntimestamp",string.Empty);
					objExecutor.SetServiceDataSource("usagehdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtusagehdr","txtusagehdr",string.Empty);
					// As in the authorize branch, yearhdr maps to dspyeare and refdoc_type above
					// maps to dspperiod.
					objExecutor.SetServiceDataSource("yearhdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspyeare","dspyeare",string.Empty);
					// The Out grid bindings repeat the authorize branch's sixteen columns and
					// keys.
					objExecutor.SetSegmentContext("grid1mlout","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.Out,false);
					objExecutor.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","12",string.Empty);
					objExecutor.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","1",string.Empty);
					objExecutor.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","2",string.Empty);
					objExecutor.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","3","PAMT");
					objExecutor.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","10",string.Empty);
					objExecutor.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","4","PAMT");
					objExecutor.SetServiceDataSource("invoiceno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","9",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","16",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","17","ITKPR_G1");
					objExecutor.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","18","ITKPR_G2");
					objExecutor.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","13",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","14",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","15",string.Empty);
					objExecutor.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","5",string.Empty);
					objExecutor.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","6",string.Empty);
					objExecutor.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","7","PAMT");
					// The extension header and state segments here are identical to the authorize
					// branch, binding for binding.
					objExecutor.SetSegmentContext("le__hdrseg","3",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					objExecutor.SetServiceDataSource("itk_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_date_01","itk_date_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_date_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_date_02","itk_date_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_datetime_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_datetime_01","itk_datetime_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_datetime_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_datetime_02","itk_datetime_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_longtext_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_longtext_01","itk_longtext_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_01","itk_numeric_01","ITKPR_1");
					objExecutor.SetServiceDataSource("itk_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_02","itk_numeric_02","ITKPR_2");
					objExecutor.SetServiceDataSource("itk_numeric_03",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_03","itk_numeric_03","ITKPR_3");
					objExecutor.SetServiceDataSource("itk_numeric_04",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_04","itk_numeric_04","ITKPR_4");
					objExecutor.SetServiceDataSource("itk_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_01","itk_text_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_02","itk_text_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_03","itk_text_03",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_04",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_04","itk_text_04",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_05",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_05","itk_text_05",string.Empty);
					objExecutor.SetSegmentContext("plf_state_segment","1",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					objExecutor.SetServiceDataSource("hdnrt_stcontrol",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhdnrt_stcontrol","hdnhdnrt_stcontrol",string.Empty);
					// Execution, output capture, state processing and the end hook follow the same
					// sequence as in the authorize branch.
					if (iEDKEIExists)
					{
						bHasExecuted = ExecuteService(objExecutor,sServiceName);
					}
					else 
					{
						if (bHasExecuted)
						{
							bHasExecuted = objExecutor.ExecuteService();
						}
					}
					sMTDOut = objExecutor.GetLastOutMTD();
					if (bHasExecuted == true)
					{
						// Uses strTagId, which was set to this branch's tag at the start of the
						// branch.
						ctrlState.ProcessState("NCDCN","ims_athblkdncn","ath_blk_dncn",sMTDOut,sServiceName,strTagId,m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					if (bActEx)
					{
						objActEx.ExecuteService_End(ref sServiceName);
					}
					// Returns the executor's flag, as the authorize branch does.
					return bHasExecuted;
				}
				else if (sServiceName.ToLower() == "cdcblkautsrfet")
				{
					// Fetch branch. Like the batch branch, it binds the grid only as output, and
					// its header field set differs from both other branches.
					strTagId = "cdcmainenfth";
					objExecutor.SetExecutionContext("ncdcn","cdcblkautsrfet","ims_athblkdncn","ath_blk_dncn");
					// This header segment binds neither frequency, yearhdr nor sbinvoiceformat,
					// but it does bind taxcalculationsummary, which the batch branch does not.
					objExecutor.SetSegmentContext("_hseg","2",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					objExecutor.SetServiceDataSource("accountcodehdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtaccountcodehdr","txtaccountcodehdr",string.Empty);
					objExecutor.SetServiceDataSource("attachnotes",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnattachnotes","hdnattachnotes",string.Empty);
					objExecutor.SetServiceDataSource("batch_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspbatch_date","dspbatch_date",string.Empty);
					objExecutor.SetServiceDataSource("batch_no",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtbatch_no","txtbatch_no",string.Empty);
					objExecutor.SetServiceDataSource("bill_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspbill_type","dspbill_type",string.Empty);
					objExecutor.SetServiceDataSource("company_code",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcompany_code","dspcompany_code",string.Empty);
					objExecutor.SetServiceDataSource("company_name",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcompany_name","dspcompany_name",string.Empty);
					objExecutor.SetServiceDataSource("created_by",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcreated_by","dspcreated_by",string.Empty);
					objExecutor.SetServiceDataSource("created_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspcreated_date","dspcreated_date",string.Empty);
					objExecutor.SetServiceDataSource("duedate",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtduedate","txtduedate",string.Empty);
					objExecutor.SetServiceDataSource("finance_book",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book","dspfinance_book",string.Empty);
					objExecutor.SetServiceDataSource("finance_book_description",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book_description","dspfinance_book_description",string.Empty);
					objExecutor.SetServiceDataSource("finance_book_posting_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinance_book_posting_date","dspfinance_book_posting_date",string.Empty);
					objExecutor.SetServiceDataSource("financebook",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinancebook","dspfinancebook",string.Empty);
					objExecutor.SetServiceDataSource("financebookdescr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspfinancebookdescr","dspfinancebookdescr",string.Empty);
					// generation_type follows financebookdescr directly here because frequency is
					// not bound in this branch.
					objExecutor.SetServiceDataSource("generation_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspgeneration_type","dspgeneration_type",string.Empty);
					objExecutor.SetServiceDataSource("guid",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnguid","hdnguid",string.Empty);
					objExecutor.SetServiceDataSource("hid1",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid1","hdnhid1",string.Empty);
					objExecutor.SetServiceDataSource("hid2",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid2","hdnhid2",string.Empty);
					objExecutor.SetServiceDataSource("hid3",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhid3","hdnhid3",string.Empty);
					objExecutor.SetServiceDataSource("last_modified_by",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dsplast_modified_by","dsplast_modified_by",string.Empty);
					objExecutor.SetServiceDataSource("last_modified_date",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dsplast_modified_date","dsplast_modified_date",string.Empty);
					objExecutor.SetServiceDataSource("ouid",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnouid","hdnouid",string.Empty);
					objExecutor.SetServiceDataSource("refdoc_type",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspperiod","dspperiod",string.Empty);
					objExecutor.SetServiceDataSource("scheme_code",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtscheme_code","txtscheme_code",string.Empty);
					objExecutor.SetServiceDataSource("scheme_name",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspscheme_name","dspscheme_name",string.Empty);
					objExecutor.SetServiceDataSource("status",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","dspstatus","dspstatus",string.Empty);
					objExecutor.SetServiceDataSource("taxcalculationsummary",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdntaxcalculationsummary","hdntaxcalculationsummary",string.Empty);
					objExecutor.SetServiceDataSource("timestamp",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdntimestamp","hdntimestamp",string.Empty);
					objExecutor.SetServiceDataSource("usagehdr",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","txtusagehdr","txtusagehdr",string.Empty);
					// This Out grid segment has fifteen bindings: invoiceno (key "9") is not among
					// them, so that column is not mapped back from the fetch output.
					objExecutor.SetSegmentContext("grid1mlout","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.Out,false);
					objExecutor.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","12",string.Empty);
					objExecutor.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","1",string.Empty);
					objExecutor.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","2",string.Empty);
					objExecutor.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","3","PAMT");
					objExecutor.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","10",string.Empty);
					objExecutor.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","4","PAMT");
					objExecutor.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","16",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","17","ITKPR_G1");
					objExecutor.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","18","ITKPR_G2");
					objExecutor.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","13",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","14",string.Empty);
					objExecutor.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","15",string.Empty);
					objExecutor.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","5",string.Empty);
					objExecutor.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","6",string.Empty);
					objExecutor.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.Out,"ath_blk_dncn","mlgrid","7","PAMT");
					// The extension header fields and their format names match the other two
					// branches.
					objExecutor.SetSegmentContext("le__hdrseg","3",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					objExecutor.SetServiceDataSource("itk_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_date_01","itk_date_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_date_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_date_02","itk_date_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_datetime_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_datetime_01","itk_datetime_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_datetime_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_datetime_02","itk_datetime_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_longtext_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_longtext_01","itk_longtext_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_01","itk_numeric_01","ITKPR_1");
					objExecutor.SetServiceDataSource("itk_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_02","itk_numeric_02","ITKPR_2");
					objExecutor.SetServiceDataSource("itk_numeric_03",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_03","itk_numeric_03","ITKPR_3");
					objExecutor.SetServiceDataSource("itk_numeric_04",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_numeric_04","itk_numeric_04","ITKPR_4");
					objExecutor.SetServiceDataSource("itk_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_01","itk_text_01",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_02","itk_text_02",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_03","itk_text_03",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_04",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_04","itk_text_04",string.Empty);
					objExecutor.SetServiceDataSource("itk_text_05",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","itk_text_05","itk_text_05",string.Empty);
					objExecutor.SetSegmentContext("plf_state_segment","1",false,Ramco.VW.RT.Web.Core.FlowAttribute.InOut,false);
					objExecutor.SetServiceDataSource("hdnrt_stcontrol",Ramco.VW.RT.Web.Core.FlowAttribute.InOut,"ath_blk_dncn","hdnhdnrt_stcontrol","hdnhdnrt_stcontrol",string.Empty);
					if (iEDKEIExists)
					{
						bHasExecuted = ExecuteService(objExecutor,sServiceName);
					}
					else 
					{
						if (bHasExecuted)
						{
							bHasExecuted = objExecutor.ExecuteService();
						}
					}
					sMTDOut = objExecutor.GetLastOutMTD();
					if (bHasExecuted == true)
					{
						// Unlike the other branches, ProcessState receives the fixed tag
						// "tskstdscreeninit" here; strTagId, set to "cdcmainenfth" above, is not
						// passed.
						ctrlState.ProcessState("NCDCN","ims_athblkdncn","ath_blk_dncn",sMTDOut,sServiceName,"tskstdscreeninit",m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol"));
					}
					// As in the other branches, the end hook runs whether the executor returned
					// true or false.
					if (bActEx)
					{
						objActEx.ExecuteService_End(ref sServiceName);
					}
					return bHasExecuted;
				}
				else
				{
					// Names that match no branch reach here. With iEDKEIExists set, they are
					// handed to the overload with a null executor, so no context or bindings are
					// configured for them in this method. Neither ProcessState nor the end hook
					// runs on this path.
					if (iEDKEIExists)
					{
						return ExecuteService(null,sServiceName);
					}
					else
					{
						// An unknown name throws when iEDKEIExists is not set, and the catch block
						// reports it and rethrows. For example, "xyz" is reported as ath_blk_dncn
						// : ExecuteService(sServiceName = "xyz") with the message Invalid Service.
						throw new System.Exception("Invalid Service");
					}
				}
			}
			catch (System.Exception localException)
			{
				// The catch covers everything in the try: session lookup, binding calls,
				// execution, ProcessState and the start and end hooks. A failure inside
				// ExecuteService_End therefore also lands here.
				if (bActEx)
				{
					// localException is passed by ref, so the handler can replace it. The message
					// object and the rethrown exception below use whichever exception it leaves.
					objActEx.ExecuteService_ErrHdlr(ref sServiceName,ref localException);
				}
				// Records the failure with the screen name, the service name as it stands after
				// any change by the start hook, the code ILBO0019 and the exception's message.
				FillMessageObject("ath_blk_dncn : ExecuteService(sServiceName = \"" + sServiceName + "\")","ILBO0019",localException.Message);
				// Throws a new System.Exception with the same message and the caught exception as
				// InnerException. Callers see the original type and stack trace only through
				// InnerException.
				throw new System.Exception(localException.Message,localException);
			}
		}

	}
}
