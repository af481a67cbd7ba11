/*
 * Client-side log entry, filled from a server log record by ModelConvert.convertLog.
 */
using System;

namespace BrideTix.ClientModel
{
    public class Log
    {
        public string ObjectName { get; set; }
        public string ComplexName { get; set; }
        public string LogData { get; set; }
        public DateTime Date { get; set; }
    }
}
