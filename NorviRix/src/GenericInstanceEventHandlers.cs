namespace NorviRix
{
    // Raised by the status pollers and relayed by PrinterInstancesJobManager.
    public delegate void GenericInstancePrintJobListEventHandler(object Sender, GenericInstancePrintJobListEventArgs e);
    public delegate void GenericInstancePrinterErrorListEventHandler(object Sender, GenericInstancePrinterErrorListEventArgs e);
    public delegate void GenericInstanceGlobalStatusChangedEventHandler(object Sender, GenericInstanceGlobalStatusChangedEventArgs e);
}
