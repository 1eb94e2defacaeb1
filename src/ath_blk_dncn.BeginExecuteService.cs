/*
 * Prepares and starts the asynchronous call of one of three named services for the ath_blk_dncn
 * screen, picked by the request's service name. It takes a service executor from the session
 * manager kept in the ASP.NET session and sets the execution context on it. It then opens segments
 * one at a time and binds each service data item to a screen control or a grid column, with a flow
 * direction. Once the chosen service's bindings are in place, the call is started either through
 * the base class, which receives the configured executor, or directly on the executor, as
 * iEDKEIExists decides. An unknown service name goes to the base class with no executor when
 * iEDKEIExists is set, and is rejected otherwise. When bActEx is set, objActEx is called before
 * any work and again on failure, and failures are reported through FillMessageObject and rethrown
 * as a System.Exception that wraps the original.
 */
using System;
using Ramco.VW.RT.Web.Core;
using Plf.Ramco.WebCallout.Interface;
using Plf.Itk.Ramco.Callout;

namespace ims_athblkdncn
{
	internal sealed partial class ath_blk_dncn : Ramco.VW.RT.Web.Core.CILBO
	{
		/// <summary>
		/// Returns the IAsyncResult produced by whichever begin call runs, with cb and reqState
		/// passed on unchanged. Only reqState.ServiceName picks which binding set is applied, and
		/// each matching branch returns before the next name is tested, so branches never combine.
		/// </summary>
		override protected System.IAsyncResult BeginExecuteService(System.AsyncCallback cb, Ramco.VW.RT.State.VWRequestState reqState)
		{
			// Everything up to the return runs inside this try, including the extension hook and
			// the session lookup. Any exception therefore reaches the single handler below and is
			// reported with the service name.
			try
			{
				// bActEx gates the extension object objActEx. When it is false the hook is skipped
				// here and again in the handler.
				if ( bActEx )
				{
					// The start hook runs before the session is read and before any binding, so it
					// sees the request before the executor is configured. An exception it raises
					// skips the whole setup and goes straight to the catch.
					objActEx.BeginExecuteService_Start(cb, reqState);
				}

				// The session entry is cast straight to ISessionManager. If the key is absent, the
				// cast yields null and the next line throws a NullReferenceException; a null
				// HttpContext.Current or Session fails on this line in the same way. A stored
				// object of another type raises InvalidCastException. All of these end in the
				// handler below.
				Ramco.VW.RT.Web.Core.ISessionManager sm = (Ramco.VW.RT.Web.Core.ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];

				// The branch that matches below configures this one executor and then starts it.
				// The bindings are calls on this object, so they must all happen before its begin
				// call.
				Ramco.VW.RT.Web.Core.IServiceExecutor se = sm.GetServiceExecutor();

				// Names are compared with string ==, which is exact and case-sensitive. For
				// example, "CDCBLKAUTSRAUTHOR" matches none of the three branches and reaches the
				// fallback at the end. This branch binds the most data: the full header set, an
				// input grid and an output grid.
				if (reqState.ServiceName=="cdcblkautsrauthor")
				{

				// The execution context is set before any segment. It names the service again,
				// together with the component and the screen, and the other two branches repeat
				// these arguments with their own service name.
				se.SetExecutionContext("ncdcn","cdcblkautsrauthor","ims_athblkdncn","ath_blk_dncn");

				// Opens the header segment _hseg as single-row (false) with flow ALL. The
				// SetServiceDataSource calls that follow take no segment name, so they bind to the
				// segment set most recently. Moving a call across a SetSegmentContext would
				// therefore place it in another segment.
				se.SetSegmentContext("_hseg","2",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				// Each header binding gives the service data item, the flow, the screen, the
				// control twice, and a last argument that is string.Empty for plain items. Here
				// accountcodehdr is tied to txtaccountcodehdr with flow ALL, as opposed to the
				// separate IN and OUT grid segments further down.
				se.SetServiceDataSource("accountcodehdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtaccountcodehdr","txtaccountcodehdr",string.Empty);

				se.SetServiceDataSource("attachnotes",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnattachnotes","hdnattachnotes",string.Empty);

				se.SetServiceDataSource("batch_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspbatch_date","dspbatch_date",string.Empty);

				se.SetServiceDataSource("batch_no",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtbatch_no","txtbatch_no",string.Empty);

				se.SetServiceDataSource("bill_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspbill_type","dspbill_type",string.Empty);

				se.SetServiceDataSource("company_code",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcompany_code","dspcompany_code",string.Empty);

				se.SetServiceDataSource("company_name",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcompany_name","dspcompany_name",string.Empty);

				se.SetServiceDataSource("created_by",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcreated_by","dspcreated_by",string.Empty);

				se.SetServiceDataSource("created_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcreated_date","dspcreated_date",string.Empty);

				se.SetServiceDataSource("duedate",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtduedate","txtduedate",string.Empty);

				se.SetServiceDataSource("finance_book",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book","dspfinance_book",string.Empty);

				se.SetServiceDataSource("finance_book_description",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book_description","dspfinance_book_description",string.Empty);

				se.SetServiceDataSource("finance_book_posting_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book_posting_date","dspfinance_book_posting_date",string.Empty);

				se.SetServiceDataSource("financebook",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinancebook","dspfinancebook",string.Empty);

				se.SetServiceDataSource("financebookdescr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinancebookdescr","dspfinancebookdescr",string.Empty);

				se.SetServiceDataSource("frequency",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfrequency","dspfrequency",string.Empty);

				se.SetServiceDataSource("generation_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspgeneration_type","dspgeneration_type",string.Empty);

				se.SetServiceDataSource("guid",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnguid","hdnguid",string.Empty);

				se.SetServiceDataSource("hid1",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid1","hdnhid1",string.Empty);

				se.SetServiceDataSource("hid2",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid2","hdnhid2",string.Empty);

				se.SetServiceDataSource("hid3",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid3","hdnhid3",string.Empty);

				se.SetServiceDataSource("last_modified_by",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dsplast_modified_by","dsplast_modified_by",string.Empty);

				se.SetServiceDataSource("last_modified_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dsplast_modified_date","dsplast_modified_date",string.Empty);

				se.SetServiceDataSource("ouid",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnouid","hdnouid",string.Empty);

				// The data item name and the control id need not match: refdoc_type is bound to
				// the control dspperiod. Renaming the control means changing this argument, not
				// the item name.
				se.SetServiceDataSource("refdoc_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspperiod","dspperiod",string.Empty);

				// sbinvoiceformat is bound only in this branch. taxcalculationsummary is bound
				// here and in the fetch branch, so the batch-number branch sends neither.
				se.SetServiceDataSource("sbinvoiceformat",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","chksbinvoiceformat","chksbinvoiceformat",string.Empty);

				se.SetServiceDataSource("scheme_code",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtscheme_code","txtscheme_code",string.Empty);

				se.SetServiceDataSource("scheme_name",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspscheme_name","dspscheme_name",string.Empty);

				se.SetServiceDataSource("status",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspstatus","dspstatus",string.Empty);

				// taxcalculationsummary uses the hidden control hdntaxcalculationsummary,
				// following the hdn pattern of guid, hid1 to hid3, ouid and timestamp above.
				se.SetServiceDataSource("taxcalculationsummary",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdntaxcalculationsummary","hdntaxcalculationsummary",string.Empty);

				se.SetServiceDataSource("timestamp",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdntimestamp","hdntimestamp",string.Empty);

				se.SetServiceDataSource("usagehdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtusagehdr","txtusagehdr",string.Empty);

				// yearhdr is bound to the control dspyeare. The fetch branch binds neither yearhdr
				// nor frequency, while the authorize and batch-number branches bind both.
				se.SetServiceDataSource("yearhdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspyeare","dspyeare",string.Empty);

				// Opens the grid input segment grid1ml as multi-row (true) with flow IN. No other
				// branch opens an IN grid segment, so only this service gets grid rows bound from
				// the screen.
				se.SetSegmentContext("grid1ml","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.IN);

				// Grid bindings name the grid control mlgrid and then a column given as a string,
				// where header bindings repeat the control id. For example, adjvoucherno is taken
				// from column "12" of each row. The column strings do not follow item order, so
				// moving a column on the screen means changing its string here and in every OUT
				// binding of the same item.
				se.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","12",string.Empty);

				se.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","1",string.Empty);

				se.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","2",string.Empty);

				// Amount columns pass "PAMT" as the last argument where plain items pass
				// string.Empty; differential_amt is column "3". The same code appears on
				// invoiced_amount (column "4") and revised_amount (column "7") in both directions.
				se.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","3","PAMT");

				se.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","10",string.Empty);

				se.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","4","PAMT");

				se.SetServiceDataSource("invoiceno",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","9",string.Empty);

				// itk_grid_date_01 reads column "16"; the grid extension items take columns "13"
				// to "18", after the business columns.
				se.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","16",string.Empty);

				// The numeric grid extension columns pass ITKPR_G1 and ITKPR_G2, codes distinct
				// from the PAMT of the amount columns, and keep them in the OUT bindings as well.
				se.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","17","ITKPR_G1");

				se.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","18","ITKPR_G2");

				se.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","13",string.Empty);

				se.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","14",string.Empty);

				se.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","15",string.Empty);

				// modeflag is the one grid item bound to a named column, "modeflag", instead of a
				// number. It is bound only for input: no OUT segment in any branch returns it.
				se.SetServiceDataSource("modeflag",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","modeflag",string.Empty);

				se.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","5",string.Empty);

				se.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","6",string.Empty);

				se.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.IN,"ath_blk_dncn","mlgrid","7","PAMT");

				// Opens grid1mlout, a second multi-row segment over the same mlgrid with flow OUT.
				// It repeats the item-to-column pairs of the input segment, so each returned item
				// goes to the column it was read from.
				se.SetSegmentContext("grid1mlout","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.OUT);

				// The same item name appears under both IN and OUT. The preceding segment and the
				// flow value keep the two bindings apart.
				se.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","12",string.Empty);

				se.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","1",string.Empty);

				se.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","2",string.Empty);

				se.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","3","PAMT");

				se.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","10",string.Empty);

				se.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","4","PAMT");

				se.SetServiceDataSource("invoiceno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","9",string.Empty);

				se.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","16",string.Empty);

				se.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","17","ITKPR_G1");

				se.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","18","ITKPR_G2");

				se.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","13",string.Empty);

				se.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","14",string.Empty);

				se.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","15",string.Empty);

				se.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","5",string.Empty);

				se.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","6",string.Empty);

				se.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","7","PAMT");

				// Opens le__hdrseg as a single-row segment with flow ALL, passing "3" where the
				// header and grid segments pass "2". It carries the itk_ extension fields, each
				// bound to a control of the identical name.
				se.SetSegmentContext("le__hdrseg","3",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				// The date and datetime extension fields pass string.Empty as the last argument,
				// like plain header items.
				se.SetServiceDataSource("itk_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_date_01","itk_date_01",string.Empty);

				se.SetServiceDataSource("itk_date_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_date_02","itk_date_02",string.Empty);

				se.SetServiceDataSource("itk_datetime_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_datetime_01","itk_datetime_01",string.Empty);

				se.SetServiceDataSource("itk_datetime_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_datetime_02","itk_datetime_02",string.Empty);

				se.SetServiceDataSource("itk_longtext_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_longtext_01","itk_longtext_01",string.Empty);

				// The header numeric extension fields pass ITKPR_1 to ITKPR_4, one code per field.
				// The text and longtext fields nearby pass string.Empty.
				se.SetServiceDataSource("itk_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_01","itk_numeric_01","ITKPR_1");

				se.SetServiceDataSource("itk_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_02","itk_numeric_02","ITKPR_2");

				se.SetServiceDataSource("itk_numeric_03",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_03","itk_numeric_03","ITKPR_3");

				se.SetServiceDataSource("itk_numeric_04",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_04","itk_numeric_04","ITKPR_4");

				se.SetServiceDataSource("itk_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_01","itk_text_01",string.Empty);

				se.SetServiceDataSource("itk_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_02","itk_text_02",string.Empty);

				se.SetServiceDataSource("itk_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_03","itk_text_03",string.Empty);

				se.SetServiceDataSource("itk_text_04",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_04","itk_text_04",string.Empty);

				se.SetServiceDataSource("itk_text_05",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_05","itk_text_05",string.Empty);

				// plf_state_segment, with segment argument "1", is opened last in every branch,
				// right before the begin call, and holds a single binding.
				se.SetSegmentContext("plf_state_segment","1",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				// hdnrt_stcontrol is bound to the control hdnhdnrt_stcontrol, whose id carries the
				// hdn prefix twice. The binding uses the control id exactly as written.
				se.SetServiceDataSource("hdnrt_stcontrol",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhdnrt_stcontrol","hdnhdnrt_stcontrol",string.Empty);


				// iEDKEIExists decides who starts the call. When it is set, the base class
				// receives the fully configured executor; otherwise the executor is started
				// directly. All three branches and the fallback make the same test.
				if(iEDKEIExists)
				{
					// Returning here ends the method, so none of the later service-name checks run
					// once a branch has matched.
					return base.BeginExecuteService(cb, reqState, se);
				}
				else
				{
					// Without iEDKEIExists, the executor's own begin call produces the
					// IAsyncResult, with cb and reqState passed through.
					return se.BeginExecuteService(cb,reqState);
				}


				}

				// The batch-number service binds the header set without sbinvoiceformat and
				// taxcalculationsummary, and opens only the OUT grid segment. Grid results are
				// bound back to mlgrid, but no rows are bound as input.
				if (reqState.ServiceName=="cdcblkautsrbatchn")
				{

				// The execution context arguments match the first branch except for the service
				// name cdcblkautsrbatchn.
				se.SetExecutionContext("ncdcn","cdcblkautsrbatchn","ims_athblkdncn","ath_blk_dncn");

				// As in the first branch, the header segment must be set before its bindings,
				// because they carry no segment name.
				se.SetSegmentContext("_hseg","2",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				se.SetServiceDataSource("accountcodehdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtaccountcodehdr","txtaccountcodehdr",string.Empty);

				se.SetServiceDataSource("attachnotes",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnattachnotes","hdnattachnotes",string.Empty);

				se.SetServiceDataSource("batch_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspbatch_date","dspbatch_date",string.Empty);

				se.SetServiceDataSource("batch_no",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtbatch_no","txtbatch_no",string.Empty);

				se.SetServiceDataSource("bill_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspbill_type","dspbill_type",string.Empty);

				se.SetServiceDataSource("company_code",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcompany_code","dspcompany_code",string.Empty);

				se.SetServiceDataSource("company_name",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcompany_name","dspcompany_name",string.Empty);

				se.SetServiceDataSource("created_by",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcreated_by","dspcreated_by",string.Empty);

				se.SetServiceDataSource("created_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcreated_date","dspcreated_date",string.Empty);

				se.SetServiceDataSource("duedate",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtduedate","txtduedate",string.Empty);

				se.SetServiceDataSource("finance_book",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book","dspfinance_book",string.Empty);

				se.SetServiceDataSource("finance_book_description",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book_description","dspfinance_book_description",string.Empty);

				se.SetServiceDataSource("finance_book_posting_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book_posting_date","dspfinance_book_posting_date",string.Empty);

				se.SetServiceDataSource("financebook",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinancebook","dspfinancebook",string.Empty);

				se.SetServiceDataSource("financebookdescr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinancebookdescr","dspfinancebookdescr",string.Empty);

				se.SetServiceDataSource("frequency",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfrequency","dspfrequency",string.Empty);

				se.SetServiceDataSource("generation_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspgeneration_type","dspgeneration_type",string.Empty);

				se.SetServiceDataSource("guid",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnguid","hdnguid",string.Empty);

				se.SetServiceDataSource("hid1",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid1","hdnhid1",string.Empty);

				se.SetServiceDataSource("hid2",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid2","hdnhid2",string.Empty);

				se.SetServiceDataSource("hid3",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid3","hdnhid3",string.Empty);

				se.SetServiceDataSource("last_modified_by",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dsplast_modified_by","dsplast_modified_by",string.Empty);

				se.SetServiceDataSource("last_modified_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dsplast_modified_date","dsplast_modified_date",string.Empty);

				se.SetServiceDataSource("ouid",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnouid","hdnouid",string.Empty);

				// refdoc_type again uses the dspperiod control, as in the other two branches.
				se.SetServiceDataSource("refdoc_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspperiod","dspperiod",string.Empty);

				se.SetServiceDataSource("scheme_code",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtscheme_code","txtscheme_code",string.Empty);

				se.SetServiceDataSource("scheme_name",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspscheme_name","dspscheme_name",string.Empty);

				se.SetServiceDataSource("status",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspstatus","dspstatus",string.Empty);

				se.SetServiceDataSource("timestamp",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdntimestamp","hdntimestamp",string.Empty);

				se.SetServiceDataSource("usagehdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtusagehdr","txtusagehdr",string.Empty);

				se.SetServiceDataSource("yearhdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspyeare","dspyeare",string.Empty);

				// No grid1ml IN segment precedes this one. The OUT bindings mirror the first
				// branch column for column; for example, invoiceno still maps to column "9".
				se.SetSegmentContext("grid1mlout","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.OUT);

				se.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","12",string.Empty);

				se.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","1",string.Empty);

				se.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","2",string.Empty);

				se.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","3","PAMT");

				se.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","10",string.Empty);

				se.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","4","PAMT");

				se.SetServiceDataSource("invoiceno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","9",string.Empty);

				se.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","16",string.Empty);

				se.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","17","ITKPR_G1");

				se.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","18","ITKPR_G2");

				se.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","13",string.Empty);

				se.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","14",string.Empty);

				se.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","15",string.Empty);

				se.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","5",string.Empty);

				se.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","6",string.Empty);

				se.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","7","PAMT");

				// The extension segment and its fourteen bindings are the same in all three
				// branches, including the ITKPR codes on the numeric fields.
				se.SetSegmentContext("le__hdrseg","3",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				se.SetServiceDataSource("itk_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_date_01","itk_date_01",string.Empty);

				se.SetServiceDataSource("itk_date_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_date_02","itk_date_02",string.Empty);

				se.SetServiceDataSource("itk_datetime_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_datetime_01","itk_datetime_01",string.Empty);

				se.SetServiceDataSource("itk_datetime_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_datetime_02","itk_datetime_02",string.Empty);

				se.SetServiceDataSource("itk_longtext_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_longtext_01","itk_longtext_01",string.Empty);

				se.SetServiceDataSource("itk_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_01","itk_numeric_01","ITKPR_1");

				se.SetServiceDataSource("itk_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_02","itk_numeric_02","ITKPR_2");

				se.SetServiceDataSource("itk_numeric_03",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_03","itk_numeric_03","ITKPR_3");

				se.SetServiceDataSource("itk_numeric_04",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_04","itk_numeric_04","ITKPR_4");

				se.SetServiceDataSource("itk_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_01","itk_text_01",string.Empty);

				se.SetServiceDataSource("itk_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_02","itk_text_02",string.Empty);

				se.SetServiceDataSource("itk_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_03","itk_text_03",string.Empty);

				se.SetServiceDataSource("itk_text_04",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_04","itk_text_04",string.Empty);

				se.SetServiceDataSource("itk_text_05",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_05","itk_text_05",string.Empty);

				// The state segment closes this branch in the same position as in the first, just
				// before the begin call.
				se.SetSegmentContext("plf_state_segment","1",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				se.SetServiceDataSource("hdnrt_stcontrol",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhdnrt_stcontrol","hdnhdnrt_stcontrol",string.Empty);


				// The same iEDKEIExists choice as in the first branch decides how this configured
				// executor is started.
				if(iEDKEIExists)
				{
					return base.BeginExecuteService(cb, reqState, se);
				}
				else
				{
					return se.BeginExecuteService(cb,reqState);
				}


				}

				// The fetch service binds a header without frequency, sbinvoiceformat and yearhdr,
				// and an OUT grid without invoiceno. Like the batch-number branch, it binds no
				// grid rows as input.
				if(reqState.ServiceName=="cdcblkautsrfet")
				{

				// The execution context differs from the other branches only in the service name
				// cdcblkautsrfet.
				se.SetExecutionContext("ncdcn","cdcblkautsrfet","ims_athblkdncn","ath_blk_dncn");

				se.SetSegmentContext("_hseg","2",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				se.SetServiceDataSource("accountcodehdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtaccountcodehdr","txtaccountcodehdr",string.Empty);

				se.SetServiceDataSource("attachnotes",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnattachnotes","hdnattachnotes",string.Empty);

				se.SetServiceDataSource("batch_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspbatch_date","dspbatch_date",string.Empty);

				se.SetServiceDataSource("batch_no",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtbatch_no","txtbatch_no",string.Empty);

				se.SetServiceDataSource("bill_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspbill_type","dspbill_type",string.Empty);

				se.SetServiceDataSource("company_code",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcompany_code","dspcompany_code",string.Empty);

				se.SetServiceDataSource("company_name",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcompany_name","dspcompany_name",string.Empty);

				se.SetServiceDataSource("created_by",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcreated_by","dspcreated_by",string.Empty);

				se.SetServiceDataSource("created_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspcreated_date","dspcreated_date",string.Empty);

				se.SetServiceDataSource("duedate",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtduedate","txtduedate",string.Empty);

				se.SetServiceDataSource("finance_book",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book","dspfinance_book",string.Empty);

				se.SetServiceDataSource("finance_book_description",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book_description","dspfinance_book_description",string.Empty);

				se.SetServiceDataSource("finance_book_posting_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinance_book_posting_date","dspfinance_book_posting_date",string.Empty);

				se.SetServiceDataSource("financebook",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinancebook","dspfinancebook",string.Empty);

				se.SetServiceDataSource("financebookdescr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspfinancebookdescr","dspfinancebookdescr",string.Empty);

				// After financebookdescr this branch goes straight to generation_type; frequency
				// is not bound here.
				se.SetServiceDataSource("generation_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspgeneration_type","dspgeneration_type",string.Empty);

				se.SetServiceDataSource("guid",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnguid","hdnguid",string.Empty);

				se.SetServiceDataSource("hid1",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid1","hdnhid1",string.Empty);

				se.SetServiceDataSource("hid2",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid2","hdnhid2",string.Empty);

				se.SetServiceDataSource("hid3",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhid3","hdnhid3",string.Empty);

				se.SetServiceDataSource("last_modified_by",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dsplast_modified_by","dsplast_modified_by",string.Empty);

				se.SetServiceDataSource("last_modified_date",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dsplast_modified_date","dsplast_modified_date",string.Empty);

				se.SetServiceDataSource("ouid",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnouid","hdnouid",string.Empty);

				se.SetServiceDataSource("refdoc_type",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspperiod","dspperiod",string.Empty);

				se.SetServiceDataSource("scheme_code",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtscheme_code","txtscheme_code",string.Empty);

				se.SetServiceDataSource("scheme_name",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspscheme_name","dspscheme_name",string.Empty);

				se.SetServiceDataSource("status",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","dspstatus","dspstatus",string.Empty);

				// taxcalculationsummary is bound here as in the authorize branch, unlike the
				// batch-number branch.
				se.SetServiceDataSource("taxcalculationsummary",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdntaxcalculationsummary","hdntaxcalculationsummary",string.Empty);

				se.SetServiceDataSource("timestamp",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdntimestamp","hdntimestamp",string.Empty);

				// usagehdr is the last _hseg binding in this branch, because yearhdr is not bound
				// here.
				se.SetServiceDataSource("usagehdr",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","txtusagehdr","txtusagehdr",string.Empty);

				// Only output grid bindings follow. None of them maps invoiceno to column "9",
				// unlike the other two branches.
				se.SetSegmentContext("grid1mlout","2",true,Ramco.VW.RT.Web.Core.FlowAttribute.OUT);

				se.SetServiceDataSource("adjvoucherno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","12",string.Empty);

				se.SetServiceDataSource("customer_code",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","1",string.Empty);

				se.SetServiceDataSource("customer_name",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","2",string.Empty);

				se.SetServiceDataSource("differential_amt",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","3","PAMT");

				se.SetServiceDataSource("docno",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","10",string.Empty);

				se.SetServiceDataSource("invoiced_amount",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","4","PAMT");

				// After invoiced_amount this branch goes straight to the extension columns,
				// skipping invoiceno.
				se.SetServiceDataSource("itk_grid_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","16",string.Empty);

				se.SetServiceDataSource("itk_grid_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","17","ITKPR_G1");

				se.SetServiceDataSource("itk_grid_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","18","ITKPR_G2");

				se.SetServiceDataSource("itk_grid_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","13",string.Empty);

				se.SetServiceDataSource("itk_grid_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","14",string.Empty);

				se.SetServiceDataSource("itk_grid_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","15",string.Empty);

				se.SetServiceDataSource("property_no",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","5",string.Empty);

				se.SetServiceDataSource("remarks",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","6",string.Empty);

				se.SetServiceDataSource("revised_amount",Ramco.VW.RT.Web.Core.FlowAttribute.OUT,"ath_blk_dncn","mlgrid","7","PAMT");

				// The extension segment follows with the same fourteen bindings as the other
				// branches.
				se.SetSegmentContext("le__hdrseg","3",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				se.SetServiceDataSource("itk_date_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_date_01","itk_date_01",string.Empty);

				se.SetServiceDataSource("itk_date_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_date_02","itk_date_02",string.Empty);

				se.SetServiceDataSource("itk_datetime_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_datetime_01","itk_datetime_01",string.Empty);

				se.SetServiceDataSource("itk_datetime_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_datetime_02","itk_datetime_02",string.Empty);

				se.SetServiceDataSource("itk_longtext_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_longtext_01","itk_longtext_01",string.Empty);

				se.SetServiceDataSource("itk_numeric_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_01","itk_numeric_01","ITKPR_1");

				se.SetServiceDataSource("itk_numeric_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_02","itk_numeric_02","ITKPR_2");

				se.SetServiceDataSource("itk_numeric_03",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_03","itk_numeric_03","ITKPR_3");

				se.SetServiceDataSource("itk_numeric_04",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_numeric_04","itk_numeric_04","ITKPR_4");

				se.SetServiceDataSource("itk_text_01",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_01","itk_text_01",string.Empty);

				se.SetServiceDataSource("itk_text_02",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_02","itk_text_02",string.Empty);

				se.SetServiceDataSource("itk_text_03",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_03","itk_text_03",string.Empty);

				se.SetServiceDataSource("itk_text_04",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_04","itk_text_04",string.Empty);

				se.SetServiceDataSource("itk_text_05",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","itk_text_05","itk_text_05",string.Empty);

				// The state segment again comes last, so its single binding is set just before the
				// begin call.
				se.SetSegmentContext("plf_state_segment","1",false,Ramco.VW.RT.Web.Core.FlowAttribute.ALL);

				se.SetServiceDataSource("hdnrt_stcontrol",Ramco.VW.RT.Web.Core.FlowAttribute.ALL,"ath_blk_dncn","hdnhdnrt_stcontrol","hdnhdnrt_stcontrol",string.Empty);


				// The same iEDKEIExists choice again picks between the base class and the
				// executor's own begin call.
				if(iEDKEIExists)
				{
					return base.BeginExecuteService(cb, reqState, se);
				}
				else
				{
					return se.BeginExecuteService(cb,reqState);
				}


				}
				// This point is reached only when no branch matched the service name. With
				// iEDKEIExists set, the base class gets the request with a null executor, and the
				// executor taken from the session has no bindings applied. Without it, the name is
				// rejected.
				if(iEDKEIExists)
				{
					// Passing null instead of se leaves the base class to handle a service name
					// this screen does not bind itself.
					return base.BeginExecuteService(cb, reqState, null);
				}
				else
				{
					// This exception is thrown inside the try, so it is caught just below. It goes
					// to the extension handler if bActEx is set, is logged under ILBO0019, and is
					// rethrown wrapped, with "Invalid Service" as the message.
					throw new System.Exception("Invalid Service");
				}
			}
			catch(System.Exception ex)
			{
				// The extension error handler runs before logging, so it sees the caught exception
				// first.
				if ( bActEx )
				{
					// ex is passed by ref, so the handler may replace it. The message logged and
					// rethrown below is taken from ex as it stands after this call.
					objActEx.BeginExecuteService_ErrHdlr(cb, reqState, ref ex);
				}
					// The message records the screen name and the requested service name under
					// code ILBO0019.
					FillMessageObject(string.Concat("ath_blk_dncn : ", "BeginExecuteService(sServiceName = \"" , reqState.ServiceName , "\")"), "ILBO0019", ex.Message);
					// The rethrow is a new System.Exception with the same message and the caught
					// exception as InnerException. Callers lose the original exception type at the
					// top level but can still reach it, and its stack trace, through
					// InnerException.
					throw new System.Exception(ex.Message,ex);
			}
		}
	}
}
