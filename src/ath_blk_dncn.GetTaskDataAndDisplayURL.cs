/*
 * Builds the XML that the web client receives for a screen task on the ath_blk_dncn screen, and
 * picks the page to show for a tab. GetTaskData appends one "ci" element under the screen node and
 * refreshes control state on that node. It then renders a task-specific set of controls into that
 * element. GetDisplayURL maps a tab name to a page. Both methods handle only the empty tab name
 * themselves, pass other tabs to the base class when iEDKEIExists is set, and otherwise fail with
 * "Invalid TabName". Every failure is logged through FillMessageObject and rethrown wrapped, with
 * the caught exception kept as the inner exception.
 */
using System;
using Ramco.VW.RT.Web.Core;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using Plf.Ramco.WebCallout.Interface;
using Plf.Itk.Ramco.Callout;
using Plf.Ui.Ramco.Utility;
using Ramco.VW.RT.AsyncResult;
using System.Collections;
namespace ims_athblkdncn
{
	internal sealed partial class ath_blk_dncn : CILBO
	{
        /// <summary>
        /// Renders the controls that a screen task needs as XML under nodeScreenInfo. Which
        /// controls are written depends on the task name, and only for the main tab.
        /// Activity-extension, control-extension and link hooks run around the rendering when their
        /// flags are set.
        /// </summary>
        public override void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo)
        {
            // Everything runs inside this try, including the hooks and the deliberate "Invalid
            // TabName" throw, so every failure passes through the error hook and message logging
            // below before it leaves the method.
            try
            {
                // The start hook takes all three arguments by ref, so it can change the tab name,
                // task name or target node before any of the checks below read them.
                if (bActEx) { objActEx.GetTaskData_Start(ref sTabName, ref sTaskName, ref nodeScreenInfo); }

                // The session manager is looked up by key in the current HTTP session; if the
                // entry is of another type the cast throws, and if it is missing the call on the
                // next line throws, both ending in the catch block.
                ISessionManager sm = (ISessionManager)HttpContext.Current.Session["SessionManager"];

                // Page level context variables
                IContext pageContext = sm.GetContextObject();
                // The new element is created from the node's own document, because
                // XmlNode.AppendChild rejects a node that belongs to a different XmlDocument.
                XmlDocument xmlDoc = nodeScreenInfo.OwnerDocument;
                XmlElement elt = xmlDoc.CreateElement("ci");
                // The "ci" element is attached before anything is rendered, so it exists under
                // nodeScreenInfo even when the task name matches no case and nothing is written
                // into it.
                nodeScreenInfo.AppendChild(elt);
                //Updating the Task Data State for Control state variables. In Callout EXTSetTaskData the state used to be available.
                ctrlState.UpdateTaskDataState("ath_blk_dncn", sTabName, sTaskName, "USER", ref nodeScreenInfo);

                // An empty tab name means the main tab, and only there does this class render its
                // own controls directly.
                if (sTabName == string.Empty)
                {

                    // Task names are lower-cased before matching, so "CdcMainEnAuthorTr" and
                    // "cdcmainenauthortr" select the same case; a null task name throws here and
                    // goes to the catch block.
                    switch (sTaskName.ToLower())
                    {
                        // This case renders the fullest set, 49 controls, each appending its UI
                        // XML to elt in the listed order; it differs from the next case only by
                        // the chksbinvoiceformat and hdntaxcalculationsummary controls.
                        case "cdcmainenauthortr":
                            m_conchksbinvoiceformat.RenderAsXML(RenderType.UI, elt);
                            m_condspbatch_date.RenderAsXML(RenderType.UI, elt);
                            m_condspbill_type.RenderAsXML(RenderType.UI, elt);
                            m_condspcompany_code.RenderAsXML(RenderType.UI, elt);
                            m_condspcompany_name.RenderAsXML(RenderType.UI, elt);
                            m_condspcreated_by.RenderAsXML(RenderType.UI, elt);
                            m_condspcreated_date.RenderAsXML(RenderType.UI, elt);
                            m_condspfinance_book.RenderAsXML(RenderType.UI, elt);
                            m_condspfinance_book_description.RenderAsXML(RenderType.UI, elt);
                            m_condspfinance_book_posting_date.RenderAsXML(RenderType.UI, elt);
                            m_condspfinancebook.RenderAsXML(RenderType.UI, elt);
                            m_condspfinancebookdescr.RenderAsXML(RenderType.UI, elt);
                            m_condspfrequency.RenderAsXML(RenderType.UI, elt);
                            m_condspgeneration_type.RenderAsXML(RenderType.UI, elt);
                            m_condsplast_modified_by.RenderAsXML(RenderType.UI, elt);
                            m_condsplast_modified_date.RenderAsXML(RenderType.UI, elt);
                            m_condspperiod.RenderAsXML(RenderType.UI, elt);
                            m_condspscheme_name.RenderAsXML(RenderType.UI, elt);
                            m_condspstatus.RenderAsXML(RenderType.UI, elt);
                            m_condspyeare.RenderAsXML(RenderType.UI, elt);
                            m_conhdnattachnotes.RenderAsXML(RenderType.UI, elt);
                            m_conhdnguid.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhid1.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhid2.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhid3.RenderAsXML(RenderType.UI, elt);
                            m_conhdnouid.RenderAsXML(RenderType.UI, elt);
                            m_conhdntaxcalculationsummary.RenderAsXML(RenderType.UI, elt);
                            m_conhdntimestamp.RenderAsXML(RenderType.UI, elt);
                            m_conitk_date_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_date_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_datetime_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_datetime_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_longtext_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_03.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_04.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_03.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_04.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_05.RenderAsXML(RenderType.UI, elt);
                            m_conmlgrid.RenderAsXML(RenderType.UI, elt);
                            m_contxtaccountcodehdr.RenderAsXML(RenderType.UI, elt);
                            m_contxtbatch_no.RenderAsXML(RenderType.UI, elt);
                            m_contxtduedate.RenderAsXML(RenderType.UI, elt);
                            m_contxtscheme_code.RenderAsXML(RenderType.UI, elt);
                            m_contxtusagehdr.RenderAsXML(RenderType.UI, elt);

                            break;
                        // Same controls in the same order as the case above minus those two, so 47
                        // calls; a control added to the screen must be added to each case that
                        // should return it.
                        case "cdcmainenbatchnui":
                            m_condspbatch_date.RenderAsXML(RenderType.UI, elt);
                            m_condspbill_type.RenderAsXML(RenderType.UI, elt);
                            m_condspcompany_code.RenderAsXML(RenderType.UI, elt);
                            m_condspcompany_name.RenderAsXML(RenderType.UI, elt);
                            m_condspcreated_by.RenderAsXML(RenderType.UI, elt);
                            m_condspcreated_date.RenderAsXML(RenderType.UI, elt);
                            m_condspfinance_book.RenderAsXML(RenderType.UI, elt);
                            m_condspfinance_book_description.RenderAsXML(RenderType.UI, elt);
                            m_condspfinance_book_posting_date.RenderAsXML(RenderType.UI, elt);
                            m_condspfinancebook.RenderAsXML(RenderType.UI, elt);
                            m_condspfinancebookdescr.RenderAsXML(RenderType.UI, elt);
                            m_condspfrequency.RenderAsXML(RenderType.UI, elt);
                            m_condspgeneration_type.RenderAsXML(RenderType.UI, elt);
                            m_condsplast_modified_by.RenderAsXML(RenderType.UI, elt);
                            m_condsplast_modified_date.RenderAsXML(RenderType.UI, elt);
                            m_condspperiod.RenderAsXML(RenderType.UI, elt);
                            m_condspscheme_name.RenderAsXML(RenderType.UI, elt);
                            m_condspstatus.RenderAsXML(RenderType.UI, elt);
                            m_condspyeare.RenderAsXML(RenderType.UI, elt);
                            m_conhdnattachnotes.RenderAsXML(RenderType.UI, elt);
                            m_conhdnguid.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhid1.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhid2.RenderAsXML(RenderType.UI, elt);
                            m_conhdnhid3.RenderAsXML(RenderType.UI, elt);
                            m_conhdnouid.RenderAsXML(RenderType.UI, elt);
                            m_conhdntimestamp.RenderAsXML(RenderType.UI, elt);
                            m_conitk_date_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_date_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_datetime_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_datetime_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_longtext_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_03.RenderAsXML(RenderType.UI, elt);
                            m_conitk_numeric_04.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_01.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_02.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_03.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_04.RenderAsXML(RenderType.UI, elt);
                            m_conitk_text_05.RenderAsXML(RenderType.UI, elt);
                            m_conmlgrid.RenderAsXML(RenderType.UI, elt);
                            m_contxtaccountcodehdr.RenderAsXML(RenderType.UI, elt);
                            m_contxtbatch_no.RenderAsXML(RenderType.UI, elt);
                            m_contxtduedate.RenderAsXML(RenderType.UI, elt);
                            m_contxtscheme_code.RenderAsXML(RenderType.UI, elt);
                            m_contxtusagehdr.RenderAsXML(RenderType.UI, elt);
                            break;
                        // Each of these three tasks renders just one text control, so elt ends up
                        // holding only that control's XML.
                        case "cdcmainenaccouthp":
                            m_contxtaccountcodehdr.RenderAsXML(RenderType.UI, elt);
                            break;
                        case "cdcmainenbatchnhp":
                            m_contxtbatch_no.RenderAsXML(RenderType.UI, elt);
                            break;
                        case "cdcmainenusagehhp":
                            m_contxtusagehdr.RenderAsXML(RenderType.UI, elt);
                            break;
                        // An unknown task name on the main tab goes to the base class only when
                        // iEDKEIExists is set; otherwise nothing is rendered, no error is raised
                        // and elt stays empty.
                        default:
                            if (iEDKEIExists)
                            {
                                base.GetTaskData(sTabName, sTaskName, nodeScreenInfo);
                            }
                            break;
                    }
                }
                else if (iEDKEIExists)
                {
                    // A non-empty tab is handled entirely by the base class, which receives the
                    // whole screen node rather than elt.
                    base.GetTaskData(sTabName, sTaskName, nodeScreenInfo);
                }
                else
                {
                    // Reached when the tab is not the main one and no base handling is available;
                    // the exception is caught below, logged under code ILBO0017 and rethrown
                    // wrapped.
                    throw new Exception("Invalid TabName");
                }

                // The end hook runs only when rendering finished without an exception; on failure
                // the error hook in the catch block runs instead.
                if (bActEx) { objActEx.GetTaskData_End(ref sTabName, ref sTaskName, ref nodeScreenInfo); }

                // Both extension calls receive elt, the "ci" element holding the rendered
                // controls, not the screen node, and they run after the end hook.
                if (bCE) { oCE.GetTaskData(this, sTabName, sTaskName, elt); }
                if (bLink) { oDlink.GetTaskData(this, sTabName, sTaskName, elt); }


            }

            catch (Exception e)
            {
                // The handler gets e by ref, so if it replaces the exception, the replacement's
                // message is the one logged and rethrown.
                if (bActEx) { objActEx.GetTaskData_ErrHdlr(ref sTabName, ref sTaskName, ref nodeScreenInfo, ref e); }
                // The log text embeds both names and the full OuterXml of the screen node, which
                // includes any "ci" element and controls appended before the failure.
                FillMessageObject("ath_blk_dncn : GetTaskData(sTabName = \"" + sTabName + "\", sTaskName = \"" + sTaskName + "\",  nodeScreenInfo = \"" + (nodeScreenInfo.OuterXml) + "\" )", "ILBO0017", e.Message);
                // The new Exception carries only the message at the top level; the caught
                // exception, with its type and stack trace, stays reachable as InnerException.
                throw new Exception(e.Message, e);
            }
        }
        
		/// <summary>
		/// Returns the page for a tab: a fixed page for the main tab, the base class result for
		/// other tabs when iEDKEIExists is set, and an "Invalid TabName" failure otherwise.
		/// </summary>
		public override string GetDisplayURL(string sTabName)
        {
            try
            {
                // The tab name is passed by ref, so the start hook can redirect the lookup; this
                // method has no end hook, so a successful return makes no further extension calls.
                if (bActEx) { objActEx.GetDisplayURL_Start(ref sTabName); }

                if (sTabName == string.Empty)
                {
                    // Whenever the tab name is empty, this one page name is returned, whatever
                    // task is active.
                    return "ims_athblkdncn_ath_blk_dncn.htm";
                }

                else if (iEDKEIExists)
                {                    
                    return base.GetDisplayURL(sTabName);
                }
                else
                {
                    // Thrown inside the try, so it is logged under code ILBO0018 and rethrown
                    // wrapped, like any other failure in this method.
                    throw new Exception("Invalid TabName");
                }
            }
            catch (Exception e)
            {
                // The error hook runs before logging, and any exception it stores in e is the one
                // logged and wrapped.
                if (bActEx) { objActEx.GetDisplayURL_ErrHdlr(ref sTabName, ref e); }
                // Only the tab name is recorded here, and the code ILBO0018 lets these failures be
                // told apart from GetTaskData's ILBO0017.
                FillMessageObject("ath_blk_dncn : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", e.Message);
                throw new Exception(e.Message, e);
            }
        }
    }
}
