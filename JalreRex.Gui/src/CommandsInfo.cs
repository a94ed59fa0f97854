/*
 * Holds a dictionary of basic commands, keyed by string.
 */
using System.Collections.Generic;
using JalreRex.Commons;

namespace JalreRex.Gui
{
    public class CommandsInfo
    {
        public IDictionary<string, BasicCommand> CommandsDictionary { get; set; }
    }
}
