/*
 * Holds a printer properties object and a list of custom query types together.
 */
using System.Collections.Generic;
using HDP6600.DriverUI.dvm;

namespace HDP6600.DriverUI.frm.PrinterControls
{
	class WorkerConfig
	{
		public PrinterProperties		PrinterProps {get; set;}
		public List<Configuration.QueryType>	CustomQueries {get; set;}
	}
}
