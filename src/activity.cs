using System;
using System.Web; 
using System.Xml.Serialization;
using System.IO.IsolatedStorage;
using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.State;
//Auto generate Code start

using System.Collections.Generic;      

namespace ims_athblkdncn
{
	/// <summary>
	/// Code behind class file for Run-Time Project Object ims_athblkdncn of Project Package ims_athblkdncn On 12/16/2021
	/// Version = 2.0.3.2
	/// </summary>
	[Serializable]
	public class activity : CActivity
	{

  		public  activity()
  		{
    			// Names that identify this activity to the base class.
    			ComponentName = "NCDCN";
    			ActivityName = "ims_athblkdncn";
  		}
		
		//Begin (01) ILBO Datasource ==> Load & Dispose ILBO Variables

		//Main ILBO variables
		private ath_blk_dncn m_oath_blk_dncn;

		// Cyclic ILBO variables
		private System.Collections.Generic.Dictionary<Int64,ath_blk_dncn> m_oath_blk_dncn_Cyclic = new System.Collections.Generic.Dictionary<Int64,ath_blk_dncn>();


		/// <summary>	
		/// Returns IILBO type based on the ILBO name
		/// </summary>
		/// <param name ="sILBOCode">ILBO name</param>
		/// <returns>IILBO type</returns> 
		public override IILBO GetILBO( string sILBOCode )
		{
    			try
    			{
      				switch( sILBOCode )
      				{
        				case "ath_blk_dncn": 
		         		{
              					// Created lazily on first request and reused until DisposeILBO, so
              					// every caller for this name shares one instance per activity.
              					if( m_oath_blk_dncn == null )
              					{
              					m_oath_blk_dncn = new ath_blk_dncn();
              					}
              					return m_oath_blk_dncn;
            				}
        				default: //return from base
		         			return base.GetILBO(  sILBOCode );
      				}
    			}
    			catch( Exception e )
    			{
      				// The error is recorded in the session first, then a new exception wrapping
      				// the original is thrown, so callers still see the failure.
      				FillMessageObject( "activity : GetILBO( sILBOCode = \"" + sILBOCode + "\")", "Act0001", e.Message );
     				throw new Exception( e.Message, e );   
    			}
  		}

		/// <summary>	
		/// Dispose an object of IILBO type based on the ILBO name
		/// </summary>
		/// <param name ="sILBOCode">ILBO name</param>
		public override void DisposeILBO( string sILBOCode )
		{
    			try
    			{
      				switch( sILBOCode )
      				{
        				case "ath_blk_dncn": 
		         		{
              					// Disposing when nothing was created is a no-op, so repeated calls
              					// do not fail.
              					if( m_oath_blk_dncn != null )
              					{
                					m_oath_blk_dncn.Clear();
                					m_oath_blk_dncn = null;
              					}
              					break;
		         		}
        				default: //return from base
		         			base.DisposeILBO(  sILBOCode ); 
		         		  	break;
      				}
    			}
    			catch( Exception e )
    			{
      				FillMessageObject( "activity : DisposeILBO( sILBOCode = \"" + sILBOCode + "\")", "Act0002", e.Message );
     				throw new Exception( e.Message, e );   
    			}
  		}

		/// <summary>	
		/// Returns Cyclic IILBO type based on the ILBO name and instance index
		/// </summary>
		/// <param name ="sILBOCode">Cyclic ILBO name</param>
		/// <param name ="lILBOIndex">ILBO instance index</param>
		/// <returns>IILBO type</returns> 
		public override IILBO GetILBOEx( string sILBOCode, long lILBOIndex )
		{
    			try
    			{
      				switch( sILBOCode )
      				{
        				case "ath_blk_dncn": 
		         		{
              					// The index is treated as 1-based; the instance is stored under
              					// lILBOIndex-1, so index 1 maps to key 0 and index 0 to key -1.
              					if (!m_oath_blk_dncn_Cyclic.ContainsKey(lILBOIndex-1))
              					{
                					m_oath_blk_dncn_Cyclic.Add(lILBOIndex-1, new ath_blk_dncn());
              					}
              					return m_oath_blk_dncn_Cyclic[lILBOIndex-1];
            				}
        				default: //return from base
		         			return base.GetILBOEx( sILBOCode, lILBOIndex  );
      				}
    			}
    			catch( Exception e )
    			{
      				FillMessageObject( "activity : GetILBOEx( sILBOCode = \"" + sILBOCode + "\")", "Act0001", e.Message );
     				// Uses the same code Act0001 as GetILBO, so the method text in the message is
     				// what tells the two apart.
     				throw new Exception( e.Message, e );   
    			}
  		}

		/// <summary>	
		/// Dispose an object of cyclic IILBO type based on the ILBO name
		/// </summary>
		/// <param name ="sILBOCode">Cyclic ILBO name</param>
		/// <param name ="lILBOIndex">ILBO instance index</param>
		public override void DisposeILBOEx( string sILBOCode, long lILBOIndex)
		{
    			try
    			{
      				switch( sILBOCode )
      				{
        				case "ath_blk_dncn": 
		         		{
              					// A positive index removes only that row's instance; zero or a
              					// negative index clears every cyclic instance at once, without
              					// calling Clear on each one.
              					if (lILBOIndex > 0)
              					{
                					// Throws KeyNotFoundException if no instance was created for
                					// this index, which is then reported as Act0002 and rethrown.
                					m_oath_blk_dncn_Cyclic[lILBOIndex-1].Clear();
                					m_oath_blk_dncn_Cyclic.Remove(lILBOIndex-1);
              					}
              					else
              					{
                					m_oath_blk_dncn_Cyclic.Clear();
              					}
              					break;
		         		}
        				default: //return from base
		         			base.DisposeILBOEx(  sILBOCode, lILBOIndex  ); 
		         		  	break;
      				}
    			}
    			catch( Exception e )
    			{
      				FillMessageObject( "activity : DisposeILBOEx( sILBOCode = \"" + sILBOCode + "\")", "Act0002", e.Message );
     				throw new Exception( e.Message, e );   
    			}
  		}
		
		//END (01) ILBO Datasource ==> Load & Dispose ILBO Variables


		//Begin Context Variables Services

        		//Project defined Context Variables
        		Dictionary<string, object> htContextItems = new Dictionary<string, object>();

		/// <summary>	
		/// Get Context variable value
		/// </summary>
		/// <param name ="sContextName">Context Variable name</param>
		/// <returns>Context variable value</returns> 
        		public override object GetContextValue(string sContextName)
        		{
            			try
            			{
                				// An unknown name throws KeyNotFoundException rather than
                				// returning null; a null name throws ArgumentNullException.
                				return htContextItems [sContextName];
            			}
            			catch( Exception e )
    			{
      				FillMessageObject("activity : GetContextValue(sContextName = \"" + sContextName + "\")", "Act0003", e.Message);
     				throw new Exception(e.Message, e);   
    			}
        		}

		/// <summary>	
		/// Set Context variable value
		/// </summary>
		/// <param name ="sContextName">Context Variable name</param>
		/// <param name ="sContextValue">Context Variable value</param>
        		public override void SetContextValue(string sContextName, object sContextValue)
        		{
            			try
            			{
                				// The indexer adds or overwrites, so setting an existing name
                				// replaces its value instead of failing on a duplicate.
                				htContextItems [sContextName] = sContextValue;
            			}
            			catch( Exception e )
    			{
      				// The value is concatenated with the string, so a null value shows as empty
      				// text in the message.
      				FillMessageObject("activity : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = " + sContextValue + ")", "Act0004", e.Message);
     				throw new Exception(e.Message, e);   
    			}
        		}
        
  		//END Context Variables Services

  		//Catch Exception and Fill Messages Object

    		/// <summary>	
    		/// Fill the Message Object with an Exception Message
    		/// </summary>
    		/// <param name ="sMethod">Function Name</param>
    		/// <param name ="sErrNumber">Error Code</param>
    		/// <param name ="sErrMessage">Error Message</param>
		private void FillMessageObject(String sMethod, String sErrNumber, String sErrMessage)
		{
			try
			{
    				// Depends on a live HTTP context holding a SessionManager entry; without one
    				// this throws inside the try.
    				ISessionManager VWSessionMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
		  		IMessage Messages = VWSessionMgr.GetMessageObject();
		  		Messages.AddMessage(sErrNumber, sErrMessage, sMethod, string.Empty, "5");
			}    
      			catch( System.Exception )
      			{
      			}
		}
		//END Catch Exception and Fill Messages Object
	}
}
