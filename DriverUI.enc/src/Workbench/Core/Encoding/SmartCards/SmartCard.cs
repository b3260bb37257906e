using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Workbench.Core.Encoding.SmartCards
{
    public enum SmartCardType
    {
        iClass,
        Contact,
        MIFARE,
        PROX,
        Seos,
        DesFire
    }

    public class SmartCardResponseEventArgs : EventArgs
    {
        public SmartCardResponseEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public delegate void SmartCardResponseEventHandler(object sender, SmartCardResponseEventArgs e);

    /// <summary>
    /// A named test an encoder can run; Run performs it and returns its closing message.
    /// </summary>
    public class SmartCardTest
    {
        public SmartCardTest(string testName, Func<string> run)
        {
            TestName = testName;
            Run = run;
        }

        public string TestName { get; private set; }

        public Func<string> Run { get; private set; }
    }

    /// <summary>
    /// An encoder for one card type: its tests, run off the caller's thread, report each step
    /// through SmartCardResponseReceived.
    /// </summary>
    public abstract class SmartCard
    {
        public event SmartCardResponseEventHandler SmartCardResponseReceived;

        public abstract string CardTypeName { get; }

        public abstract IEnumerable<SmartCardTest> SmartCardTests { get; }

        /// <summary>
        /// Runs the test on a worker thread. Its closing message, or the error that stopped it,
        /// is reported like every step.
        /// </summary>
        public Task RunTestAsync(SmartCardTest test)
        {
            return Task.Run(() =>
            {
                try
                {
                    string result = test.Run();
                    if (!string.IsNullOrEmpty(result))
                        OnResponseReceived(result);
                }
                catch (Exception ex)
                {
                    OnResponseReceived(ex.Message);
                }
            });
        }

        public void OnResponseReceived(string message)
        {
            var handler = SmartCardResponseReceived;
            if (handler != null)
                handler(this, new SmartCardResponseEventArgs(message));
        }
    }
}
