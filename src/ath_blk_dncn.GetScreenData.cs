/*
 * Builds the XML description of the ath_blk_dncn screen by appending child elements to the
 * supplied nodeScreenInfo node. With an empty tab name it writes task info and dynamic link tasks,
 * renders the screen's controls into a "ci" element, then adds the optional launch-state,
 * glossary, control-extension, DDT and client-event blocks. A non-empty tab name is passed to the
 * base class when iEDKEIExists is set and rejected otherwise. When bActEx is set, objActEx hooks
 * run at start, at end and on error, each taking the tab name, the node and htContextItems by
 * reference. Failures are recorded through FillMessageObject and rethrown wrapped.
 */
namespace ims_athblkdncn {
    using System;
    using System.Xml;
    using System.Xml.XPath;
    using System.Collections;
    using System.Web;
    using Ramco.VW.RT.Web.Core;
    using Plf.Ramco.WebCallout.Interface;
    using Plf.Itk.Ramco.Callout;
    using Plf.Ui.Ramco.Utility;

#region ILBO CLASS
	internal sealed partial class ath_blk_dncn :CILBO {
	
		public override void  GetScreenData(string sTabName,System.Xml.XmlNode nodeScreenInfo){
			try 
			{ 
				if(bActEx)
				{
					// The start hook takes sTabName and nodeScreenInfo by reference, so it can
					// replace either one before any code below reads them.
					objActEx.GetScreenData_Start(ref sTabName,ref nodeScreenInfo,ref htContextItems);
				}
				XmlDocument docScrInfo = nodeScreenInfo.OwnerDocument;
				XmlNode docILBOTaskData;
				System.Collections.Hashtable hDynamicTasks;
				XmlElement eleTaskInfo;
				XmlElement eleDsource;
				XmlElement eleDlink;
				IContext objContext;
				ISessionManager objSession ;
				// If the session holds no "SessionManager" entry, the cast gives null and the next
				// call throws; the outer catch then reports that error.
				objSession=(ISessionManager)HttpContext.Current.Session["SessionManager"];
				objContext = objSession.GetContextObject();
				objSession.GetAuthorizedInfoObject();
				eleTaskInfo = docScrInfo.CreateElement("ii");
				nodeScreenInfo.AppendChild(eleTaskInfo);
				// "dst" and SCT_SETPAGE_STATUS are reset to "0" on every call, whatever the tab.
				eleTaskInfo.SetAttribute("dst","0");
				objContext.SetContextValue("SCT_SETPAGE_STATUS","0");
				// An empty tab name is the full screen load; only this path writes the active tab,
				// the help type and the dynamic links.
				if(sTabName == string.Empty )
				{
					eleTaskInfo.SetAttribute("at",(string)(GetContextValue("ICT_ACTIVE_TAB")));
					// A help launch is recorded in the ILBO context only once: the last task must
					// be HELP, a parent ILBO must exist and no help type may be stored yet. Later
					// calls then read the stored value.
					if(((string)(objContext.GetContextValue("SCT_LASTTASK_TYPE")) == "HELP") && (GetContextValue("ICT_PARENTILBO")!=null) && GetContextValue("ICT_HELPTASK_TYPE")==null)
					{
						SetContextValue("ICT_HELPTASK_TYPE",objContext.GetContextValue("SCT_LASTTASK_TYPE"));
					}
					if((string)(GetContextValue("ICT_HELPTASK_TYPE")) =="HELP")
					{
						eleTaskInfo.SetAttribute("ttype","HELP");
						// The session marker is cleared once it has been copied here, but the ILBO
						// keeps "HELP" for later calls.
						objContext.SetContextValue("SCT_LASTTASK_TYPE","");
					}
					else
					{
						// Any other case stores "NOTHELP" explicitly, so the check at the line
						// above keeps this screen non-help even if the session later reports HELP.
						SetContextValue("ICT_HELPTASK_TYPE","NOTHELP");
						eleTaskInfo.SetAttribute("ttype","NOTHELP");
					}

					if(oDlink != null)
					{
						hDynamicTasks = oDlink.GetIlboTasks("NCDCN","ims_athblkdncn","ath_blk_dncn",objContext.GetContextValue("SCT_LOGINLANGID").ToString(),string.Empty);
						if(hDynamicTasks != null)
						{
							if(hDynamicTasks.Count>0)
							{
								string[] arrH;
								// The array has one extra slot and the keys are copied from index
								// 1, so list item numbers start at 1. For example, 3 tasks give an
								// array of length 4, items 1 to 3, and slot 0 stays null.
								arrH = new string[hDynamicTasks.Count+1];
								hDynamicTasks.Keys.CopyTo(arrH,1);
								int lenarrH = arrH.Length;
								for(int t=1;t<lenarrH;t++)
								{
								// Each task key becomes the hidden value and its hashtable value
								// becomes the display text, at the same item number.
								m_conitk_select_link.AddListItem("itk_select_link_hv",t,arrH[t]);

								m_conitk_select_link.AddListItem("itk_select_link",t,hDynamicTasks[arrH[t]].ToString());

								}
							}
						}
						// The task data is appended as the whole outer XML, wrapped in a "dlink"
						// element.
						docILBOTaskData = oDlink.GetIlboTaskData("NCDCN","ims_athblkdncn","ath_blk_dncn",objContext.GetContextValue("SCT_LOGINLANGID").ToString(),string.Empty);
						if (docILBOTaskData != null)
						{
							eleDlink = nodeScreenInfo.OwnerDocument.CreateElement("dlink");
							eleDlink.InnerXml = docILBOTaskData.OuterXml;
							nodeScreenInfo.AppendChild(eleDlink);
						}
					}
				}
				// "dti" and "ci" are appended for tab requests too; "ci" is where the controls
				// render below.
				eleDsource = docScrInfo.CreateElement("dti");
				nodeScreenInfo.AppendChild(eleDsource);
				XmlElement maindata;
				maindata = docScrInfo.CreateElement("ci");
				nodeScreenInfo.AppendChild(maindata);
				// The task data state is updated after "ci" exists, so the state call can see that
				// element.
				ctrlState.UpdateTaskDataState("ath_blk_dncn",sTabName,string.Empty,"USER", ref nodeScreenInfo);

				if(sTabName == string.Empty)
				{
					
					// The focus control and the scroll positions are read and then reset to "0",
					// so a saved scroll position applies to one load only.
					eleTaskInfo.SetAttribute("fc",(string)(GetContextValue("ICT_FOCUSCONTROL")));
					eleTaskInfo.SetAttribute("ihsp",(string)(GetContextValue("ICT_ILBOHSP"))); 
					SetContextValue("ICT_ILBOHSP","0");
					eleTaskInfo.SetAttribute("ivsp",(string)(GetContextValue("ICT_ILBOVSP"))); 
					SetContextValue("ICT_ILBOVSP","0");
					// The render order fixes the order of the control elements under "ci".
					m_conchksbinvoiceformat.RenderAsXML(RenderType.HTML,maindata);
					m_condspbatch_date.RenderAsXML(RenderType.HTML,maindata);
					m_condspbill_type.RenderAsXML(RenderType.HTML,maindata);
					m_condspcompany_code.RenderAsXML(RenderType.HTML,maindata);
					m_condspcompany_name.RenderAsXML(RenderType.HTML,maindata);
					m_condspcreated_by.RenderAsXML(RenderType.HTML,maindata);
					m_condspcreated_date.RenderAsXML(RenderType.HTML,maindata);
					m_condspfinance_book.RenderAsXML(RenderType.HTML,maindata);
					m_condspfinance_book_description.RenderAsXML(RenderType.HTML,maindata);
					m_condspfinance_book_posting_date.RenderAsXML(RenderType.HTML,maindata);
					m_condspfinancebook.RenderAsXML(RenderType.HTML,maindata);
					m_condspfinancebookdescr.RenderAsXML(RenderType.HTML,maindata);
					m_condspfrequency.RenderAsXML(RenderType.HTML,maindata);
					m_condspgeneration_type.RenderAsXML(RenderType.HTML,maindata);
					m_condsplast_modified_by.RenderAsXML(RenderType.HTML,maindata);
					m_condsplast_modified_date.RenderAsXML(RenderType.HTML,maindata);
					m_condspperiod.RenderAsXML(RenderType.HTML,maindata);
					m_condspscheme_name.RenderAsXML(RenderType.HTML,maindata);
					m_condspstatus.RenderAsXML(RenderType.HTML,maindata);
					m_condspyeare.RenderAsXML(RenderType.HTML,maindata);
					m_conhdnattachnotes.RenderAsXML(RenderType.HTML,maindata);
					m_conhdnguid.RenderAsXML(RenderType.HTML,maindata);
					m_conhdnhdnrt_stcontrol.RenderAsXML(RenderType.HTML,maindata);
					m_conhdnhid1.RenderAsXML(RenderType.HTML,maindata);
					m_conhdnhid2.RenderAsXML(RenderType.HTML,maindata);
					m_conhdnhid3.RenderAsXML(RenderType.HTML,maindata);
					m_conhdnouid.RenderAsXML(RenderType.HTML,maindata);
					m_conhdntaxcalculationsummary.RenderAsXML(RenderType.HTML,maindata);
					m_conhdntimestamp.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_date_01.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_date_02.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_datetime_01.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_datetime_02.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_longtext_01.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_numeric_01.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_numeric_02.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_numeric_03.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_numeric_04.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_text_01.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_text_02.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_text_03.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_text_04.RenderAsXML(RenderType.HTML,maindata);
					m_conitk_text_05.RenderAsXML(RenderType.HTML,maindata);
					m_conmlgrid.RenderAsXML(RenderType.HTML,maindata);
					m_contxtaccountcodehdr.RenderAsXML(RenderType.HTML,maindata);
					m_contxtbatch_no.RenderAsXML(RenderType.HTML,maindata);
					m_contxtduedate.RenderAsXML(RenderType.HTML,maindata);
					m_contxtscheme_code.RenderAsXML(RenderType.HTML,maindata);
					m_contxtusagehdr.RenderAsXML(RenderType.HTML,maindata);
					// The link list is rendered after it was filled above, so the added items are
					// included.
					m_conitk_select_link.RenderAsXML(RenderType.HTML,maindata);
					if (iEDKEIExists)
					{
						base.GetScreenData(sTabName,nodeScreenInfo);
					}
					// This inner catch ignores failures in the optional blocks, so the screen
					// still returns its rendered controls without them.
					try
					{
						if(bClientEx)
						{
							XmlElement eleCallout;
							eleCallout = nodeScreenInfo.OwnerDocument.CreateElement("callout");
							eleCallout.SetAttribute("enabled",bClientEx.ToString());
							nodeScreenInfo.AppendChild(eleCallout);
						}

						Plf.Ui.Ramco.Utility.MLLaunchState objMllaunch = new Plf.Ui.Ramco.Utility.MLLaunchState();
						string sMLLaunch = objMllaunch.GetLaunchContent("NCDCN","ims_athblkdncn","ath_blk_dncn",sTabName);
						objMllaunch.Clear();
						if (string.IsNullOrEmpty(sMLLaunch))
						{
							// With no stored launch content, the default state hides grid views 13
							// to 18.
							sMLLaunch = @"<mlgrid><views><vw n='13' visible='n'/><vw n='14' visible='n'/><vw n='15' visible='n'/><vw n='16' visible='n'/><vw n='17' visible='n'/><vw n='18' visible='n'/></views></mlgrid>";
						}
						// "st" is always appended on this path, holding either the stored or the
						// default launch state.
						XmlElement eleState = nodeScreenInfo.OwnerDocument.CreateElement("st");
						eleState.InnerXml = sMLLaunch;
						nodeScreenInfo.AppendChild(eleState);

						Plf.Ui.Ramco.Utility.Glossary objGlossary = new Plf.Ui.Ramco.Utility.Glossary();
						// The glossary is fetched for the login language and appended only when it
						// is non-empty; the control-extension, DDT and client-event blocks below
						// follow the same rule.
						string strGlossary = objGlossary.GetGlossaryContent("NCDCN","ims_athblkdncn","ath_blk_dncn",sTabName,(string)(objContext.GetContextValue("SCT_LOGINLANGID")));
						objGlossary.Clear();
						if (!string.IsNullOrEmpty(strGlossary))
						{
							XmlElement eleGlossary = nodeScreenInfo.OwnerDocument.CreateElement("glossary");
							eleGlossary.InnerXml = strGlossary;
							nodeScreenInfo.AppendChild(eleGlossary);
						}


						string sCE = oCE.GetCEIconDetails("1","NCDCN","ims_athblkdncn","ath_blk_dncn",string.Empty);
						if (!string.IsNullOrEmpty(sCE))
						{
							XmlElement eleCE = nodeScreenInfo.OwnerDocument.CreateElement("controlextensions");
							eleCE.InnerXml = sCE;
							nodeScreenInfo.AppendChild(eleCE);
						}

						string strDDT = oDDTask.GetDDTDetails("1","NCDCN","ims_athblkdncn","ath_blk_dncn");
						if (!string.IsNullOrEmpty(strDDT))
						{
							XmlElement eleDDT = nodeScreenInfo.OwnerDocument.CreateElement("ddt");
							eleDDT.InnerXml = strDDT;
							nodeScreenInfo.AppendChild(eleDDT);
						}
						
						Plf.Ui.Ramco.Utility.DynamicClientEvent objCS = new Plf.Ui.Ramco.Utility.DynamicClientEvent();
						string strCS = objCS.GetEventDetails("NCDCN","ims_athblkdncn","ath_blk_dncn");
						objCS.Clear();
						if (!string.IsNullOrEmpty(strCS))
						{
							XmlElement eleCS = nodeScreenInfo.OwnerDocument.CreateElement("dce");
							eleCS.InnerXml = strCS;
							nodeScreenInfo.AppendChild(eleCS);
						}
					}
					catch (System.Exception)
					{
					}
				}
				else
				{
					if (iEDKEIExists)
					{
						base.GetScreenData(sTabName,nodeScreenInfo);
					}
					else
					{
						// A named tab can only be served by the base class; without it the request
						// fails and is reported by the outer catch.
						throw new System.Exception("Invalid TabName");
					}

				}

				// The end hook runs only when no exception occurred above.
				if(bActEx)
				{
					objActEx.GetScreenData_End(ref sTabName,ref nodeScreenInfo,ref htContextItems);
				}
			
			} 
			catch(Exception ex)
			{
				if(bActEx)
				{
					// The error hook gets the exception by reference, so the message recorded next
					// comes from whatever exception the hook leaves.
					objActEx.GetScreenData_ErrHdlr(ref sTabName,ref nodeScreenInfo,ref htContextItems,ref ex);
				}
				// The recorded message includes the tab name and the full node XML under code
				// ILBO0016.
				FillMessageObject("ath_blk_dncn : GetScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")","ILBO0016",ex.Message);			
				// The exception is rethrown as a new Exception with the same message and the
				// original as its inner exception.
				throw new Exception(ex.Message,ex);
			}
		}							
	}
	#endregion
}
