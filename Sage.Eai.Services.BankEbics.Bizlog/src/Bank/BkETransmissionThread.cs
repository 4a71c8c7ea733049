/*
 * Runs a background loop that repeatedly asks the bank transmission component to process file
 * sending, logging failures and pausing two seconds between passes until a stop is requested.
 */
#region Using directives
using System;
using System.Threading;

using Ubiquis.Kernel.Core;

using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
#endregion

namespace Eai.Services.BankEbics.Bizlog.Bank
{
	/// <summary>
	/// cette classe va permettre de gerer l'envoi des fichiers
	/// </summary>
	public class BkETransmissionThread : UbiThread
	{
		public BkETransmissionThread() : base("BkETransmissionThread")
		{
		}
		
		public override void Run() 
		{
			IBkEMainManager mainMgr= BkECacheContainer.MainManager;

			while(!this.IsStopRequested) 
			{
				bool aborted = false;
				
				try 
				{
					mainMgr.BankManager.Transmission.ProcessSendFile();
				} 
				catch(ThreadAbortException) 
				{
					// Flags the abort so the finally block skips the pause and the thread unwinds
					// at once.
					aborted = true;
					throw;
				} 
				catch(Exception e) 
				{
					// Other errors are only logged, so one failed pass does not end the loop.
					UbiLog.Exception(e);
				} 
				finally 
				{
					// Dodo !
					if(!aborted) 
					{
						Thread.Sleep(2000);
					}
				}
			}
		}
	}
}
