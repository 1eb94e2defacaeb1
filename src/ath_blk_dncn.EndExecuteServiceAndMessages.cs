namespace ims_athblkdncn
{
    #region System Namespaces
    using System;
    #endregion

    #region VWFramework Namespaces
    using Ramco.VW.RT.Web.Core;
    using Ramco.VW.RT.State;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Ramco.VW.RT.AsyncResult;
    using Plf.Ui.Ramco.Utility;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using Plf.Itk.Ramco.Callout;
    using Plf.Ramco.WebCallout.Interface;
    #endregion

        internal sealed partial class ath_blk_dncn : CILBO
        {
			/// <summary>
			/// Finishes the async call for three known services, loads the result into the screen
			/// state and then notifies the extension hook; any other service goes to the base
			/// handler only when iEDKEIExists is set.
			/// </summary>
			protected override bool EndExecuteService(IAsyncResult ar)
			{
                string vwexmlinput = null;
                bool success = true;
                VWRequestState requestState = ar.AsyncState as VWRequestState;
				try
				{

                    ISessionManager wsm = (ISessionManager)HttpContext.Current.Session["SessionManager"];
					IServiceExecutor rtm = wsm.GetServiceExecutor();

					if (requestState.ServiceName == "cdcblkautsrauthor") 
					{
						//End Service Call					
						if(success)
						{
							success = rtm.EndExecuteService(ar);
						}

                        //Gets VWExmlinput from the OutMTD of the Async resultset received
                        vwexmlinput = rtm.GetLastOutMTD();
                        //Populates the controls with the value to the container from vwexmlinput
                        if (success)
						{	
                            ctrlState.ProcessState("NCDCN", "ims_athblkdncn", "ath_blk_dncn", vwexmlinput, requestState.ServiceName, requestState.TaskName,m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol")); 
						}
                        // The hook is notified even when the service call failed, so it sees every
                        // completed call for these services.
                        if (this.bActEx == true)
                        {
                            objActEx.EndExecuteService_End(ref ar);
                        }
						return success;
					}
					else if (requestState.ServiceName == "cdcblkautsrbatchn") 
					{
						//End Service Call					
						if(success)
						{
							success = rtm.EndExecuteService(ar);
						}

                        //Gets VWExmlinput from the OutMTD of the Async resultset received
                        vwexmlinput = rtm.GetLastOutMTD();
                        //Populates the controls with the value to the container from vwexmlinput
                        if (success)
						{	
							ctrlState.ProcessState("NCDCN", "ims_athblkdncn", "ath_blk_dncn", vwexmlinput, requestState.ServiceName, requestState.TaskName,m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol")); 
						}
                        if (this.bActEx == true) 
                        {
                            objActEx.EndExecuteService_End(ref ar);
                        }
						return success;
					}
					else if (requestState.ServiceName == "cdcblkautsrfet") 
					{
						//End Service Call					
						if(success)
						{
							success = rtm.EndExecuteService(ar);
						}

                        //Gets VWExmlinput from the OutMTD of the Async resultset received
                        vwexmlinput = rtm.GetLastOutMTD();
                        //Populates the controls with the value to the container from vwexmlinput
                        if (success)
						{	
							// Unlike the other two services, the state is processed under the
							// fixed task "tskstdscreeninit" instead of the request's own task
							// name.
							ctrlState.ProcessState("NCDCN", "ims_athblkdncn", "ath_blk_dncn", vwexmlinput, requestState.ServiceName, "tskstdscreeninit",m_conhdnhdnrt_stcontrol.GetControlValue("hdnhdnrt_stcontrol")); 
						}
						if (this.bActEx == true)
                        {
                            objActEx.EndExecuteService_End(ref ar);
                        }

						return success;
					}
                    else{
						if (this.iEDKEIExists)
						{
							return base.EndExecuteService(ar);
						}
						else
						{
							// With no base handler flag set, an unrecognised service counts as
							// completed successfully.
							return true;
						}
				    }
				}
				catch(Exception ex)
				{
					if(this.bActEx == true)
					{
						objActEx.EndExecuteService_ErrHdlr(ref ar,ref ex);
					}
					// Any failure, including one from the extension hook's error handler, is
					// recorded in the session message list under ILBO0019 before being rethrown.
					FillMessageObject("ath_blk_dncn : EndExecuteService(sServiceName = \"" +requestState.ServiceName+"\")", "ILBO0019", ex.Message);
					// The rethrow wraps the original exception as the inner exception so its stack
					// trace is kept, while the outer message matches the logged one.
					throw new Exception(ex.Message, ex);
				}
			}

			#region Message Object handling

			/// <summary>
			/// Populate the Message object
			/// This is for adding the message(Diagnostic) to message object
			/// </summary>
			/// <param name="sMethod">Method Name</param>
			/// <param name="sErrNumber">Error Number(Message ID from BEMsg collection)</param>
			/// <param name="sErrMessage">Error/Diagnosticmessage</param>
			private void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
			{
				try
				{					
					// The extension gets the message before the session does, so a failure inside
					// it skips adding the session message.
					if(this.bActEx == true)
					{
						objActEx.FillMessageObject(sMethod, sErrNumber, sErrMessage);
					}
                    // Get the session manager from HTTP contect
                    ISessionManager sessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                    //Get the Message object from sessionmanager.
                    IMessage objMessage = sessionManager.GetMessageObject();
                    //Add the Message to Message object
                    objMessage.AddMessage(sErrNumber, sErrMessage, sMethod, string.Empty, "5");
				}
				catch(Exception)
				{
					//Eat up any exception
				}//End of Catch
			}//End of FillMessage

		}
		#endregion //End of Message Object handling

    }
