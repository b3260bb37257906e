/*
 * Sets up and tears down monitoring for every configured printer instance and follows printers as
 * they are added or removed. Initialize first starts a monitor for printer add and delete events.
 * Only if that succeeds does it build a PrinterInstancesJobManager and start an event monitor for
 * each instance of each configured model. The two handlers start or stop a single instance's
 * monitor when notified, and Dispose stops the add/delete monitor and then every configured
 * instance's monitor.
 */
using System;
using System.Security.Principal;
using System.Collections.Generic;

namespace NorviRix
{
    public class PrinterInstancesInstanceManager : IDisposable
    {
        /// <summary>
        /// Set only by the public constructor; the private parameterless one leaves it null.
        /// </summary>
        AppConfig m_appConfig;

        private PrinterInstancesJobManager          m_printerInstancesJobManager;
        public PrinterInstancesJobManager  PrinterInstancesJobManager
        {
            get { return (m_printerInstancesJobManager); }
        }

        private PrinterInstancesAddOrDeleteMonitor          m_printerInstancesAddOrDeleteMonitor;
        public PrinterInstancesAddOrDeleteMonitor  PrinterInstancesAddOrDeleteMonitor
        {
            get { return (m_printerInstancesAddOrDeleteMonitor); }
        }

        PrinterInstancesInstanceManager()
        { }
         
        public PrinterInstancesInstanceManager(AppConfig appConfig)
        {
            m_appConfig = appConfig;
        }

        /// <summary>
        /// Each part is null-checked, so Dispose also works after a skipped or failed Initialize.
        /// The add/delete monitor is stopped before the instance monitors, with 1000 passed as its
        /// timeout.
        /// </summary>
        public void Dispose()
        {
            // A user dismissed the app. 
            if (m_printerInstancesAddOrDeleteMonitor != null)
            {
			    m_printerInstancesAddOrDeleteMonitor.StopMonitoringForPrinterAddOrDeleteEvents( 1000 );
            }
            if (m_printerInstancesJobManager != null)
            {
                List<string> printerModels = m_appConfig.PrinterModels;
                foreach (string printerModel in printerModels)
                {
                    List<string> printerInstanceNamesOfASpecificPrinterModel = m_appConfig.GetPrinterInstancesOfThisModel(printerModel);
                    foreach (string printerInstanceName in printerInstanceNamesOfASpecificPrinterModel)
                    {
                        m_printerInstancesJobManager.StopEventMonitorForAnInstance(printerInstanceName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false if the add/delete monitor fails or if any instance monitor fails. One
        /// failed instance does not stop the rest from being started. A later call skips whatever
        /// already exists.
        /// </summary>
        public bool Initialize()
        {
            bool bSuccessfullInitialization = true;
            // Start the printer Add And Delete event monitor
            if (bSuccessfullInitialization)
            {
                if (m_printerInstancesAddOrDeleteMonitor == null)
                {
                    try
                    {
                        m_printerInstancesAddOrDeleteMonitor = new PrinterInstancesAddOrDeleteMonitor();
                        if (!m_printerInstancesAddOrDeleteMonitor.StartMonitoringForPrinterAddOrDeleteEvents())
                        {
                            // Cleared so that a later Initialize tries again. If Start throws
                            // instead, the field keeps the monitor object, and a later call skips
                            // it.
                            m_printerInstancesAddOrDeleteMonitor = null;
                            bSuccessfullInitialization = false;
                        }
                    }
                    catch (Exception e)
                    {
                        bSuccessfullInitialization = false;
                        Console.WriteLine("ERROR: PrinterManager.Initialize Exception adding PrinterInstanceChangeMonitor: {0}", e.ToString());
                    }
                }
            }
            // Create the print job manager and one monitor for each printer instance.
            if (bSuccessfullInitialization)
            {
                if (m_printerInstancesJobManager == null)
                {
                    try
                    {
                        m_printerInstancesJobManager = new PrinterInstancesJobManager(m_appConfig, this);
                        // Go through the list of printers and if they are from a model we are monitoring then
                        // add it to our list
                        List<string> printerModels = m_appConfig.PrinterModels;
                        foreach (string printerModel in printerModels)
                        {
                            List<string> printerInstanceNamesOfASpecificPrinterModel = m_appConfig.GetPrinterInstancesOfThisModel(printerModel);
                            foreach (string printerInstanceName in printerInstanceNamesOfASpecificPrinterModel)
                            {
                                // The failure is recorded and the loop goes on with the remaining
                                // instances.
                                if (!m_printerInstancesJobManager.StartEventMonitorForAnInstance(printerInstanceName))
                                {
                                    bSuccessfullInitialization = false;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        bSuccessfullInitialization = false;
                        Console.WriteLine("ERROR: PrinterManager.Initialize Exception with StartEventMonitorForAnInstance: {0}", e.ToString());
                    }
                }
            }
            return (bSuccessfullInitialization);
        }

        /// <summary>
        /// Needs Initialize to have created the job manager first. Only add events whose model
        /// matches a configured model start a monitor, and both branches break, so there is at most
        /// one start attempt per event and its result is not used.
        /// </summary>
        public void PrinterInstanceAddEventHandler(Object Sender, PrinterAddEventArgs e)
        {
            PrinterAddEventArgs.PrinterAddEventType addEventType = e.PrinterAddEvent;
            if (addEventType == PrinterAddEventArgs.PrinterAddEventType.eAddPrinterInstance)
            {
                List<string> printerModels = m_appConfig.PrinterModels;
                foreach (string printerModel in printerModels)
                {
                    if (printerModel == e.ModelName)
                    {
                        if (m_printerInstancesJobManager.StartEventMonitorForAnInstance(e.PrinterName))
                        {
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs Initialize to have created the job manager first. Stops the monitor for any
        /// deleted printer name, without checking its model.
        /// </summary>
        public void PrinterInstanceDeleteEventHandler(Object Sender, PrinterDeleteEventArgs e)
        {
            PrinterDeleteEventArgs.PrinterDeleteEventType deleteEventType = e.PrinterDeleteEvent;

            if (deleteEventType == PrinterDeleteEventArgs.PrinterDeleteEventType.eDeletePrinterInstance)
            {
                m_printerInstancesJobManager.StopEventMonitorForAnInstance( e.PrinterName );
            }
            return;
        }
    }
}
