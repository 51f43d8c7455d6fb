/*
 * Static delegates and lists that are shared across the whole process with no locking, a record
 * whose properties are all strings, and a Config that holds a list of strings.
 */
using System;
using System.Collections.Generic;

namespace IPScanner
{
    public class Bridge
    {
        /// <summary>
        /// Stays null until some code assigns it, so invoking it before that throws.
        /// </summary>
        public static Action<Data> GridFill;
        /// <summary>
        /// Created once when the class loads and shared by every caller.
        /// </summary>
        public static List<Data> GridRows = new List<Data>();
        public static Action<string> NetworkFill;
        public static Action<string> UpdateMessage;
        public static  List<string> NetworkRows = new List<string>();
    }

    public class Data
    {
        public string DriverIp { get; set; }

        public string MACAddress { get; set; }

        public string SWVersion { get; set; }

        public string SerialNumber { get; set; }


        public string Display { get; set; }

        public string Description { get; set; }

        public string SubnetMask { get; set; }

        public string Gateway { get; set; }

        public string IsDHCP { get; set; }

        public string RandomNumber { get; set; }

    }

    public class Config
    {
        public List<String> HideIds {get;set;}
    }
}
