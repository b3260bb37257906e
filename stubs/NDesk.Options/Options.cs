// Stand-in for NDesk.Options, which no package source serves: its OptionSet and OptionException
// are handed on to Mono.Options (the same library under its later name).
using System;
using System.Collections.Generic;

namespace NDesk.Options
{
    public class OptionSet : Mono.Options.OptionSet
    {
        /// <summary>
        /// Parses like Mono.Options and raises its parse errors as NDesk.Options.OptionException.
        /// </summary>
        public new List<string> Parse(IEnumerable<string> arguments)
        {
            try
            {
                return base.Parse(arguments);
            }
            catch (Mono.Options.OptionException e)
            {
                throw new OptionException(e.Message, e.OptionName, e);
            }
        }
    }

    public class OptionException : Exception
    {
        private string option;

        public OptionException(string message, string optionName, Exception innerException)
            : base(message, innerException)
        {
            option = optionName;
        }

        public string OptionName
        {
            get { return option; }
        }
    }
}
