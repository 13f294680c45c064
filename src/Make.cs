/*
 * Vehicle make record marked Serializable, with id, name, domestic flag and a captive string
 * array.
 */
using System;

namespace DALVORO.Core
{
    [Serializable]
    public class Make
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool isDomestic { get; set; }
        public string[] captive { get; set; }
    }
}
