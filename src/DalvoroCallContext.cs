/*
 * Holds the timestamp of a call in both UTC and local time.
 */
using System;

namespace DALVORO.Core
{
    public class DalvoroCallContext
    {
        public DateTime callTS_UTC { get; set; }
        public DateTime callTS_Local { get; set; }
    }
}
