/*
 * Reads live processor, memory and printer data through WMI queries and exposes it as static
 * properties. CPUInfo, OSInfo, PrinterNames and PrinterInfo each keep their data behind a private
 * Nested class whose constructor or reload method runs the query. A static field initialized with
 * a new Nested runs the first query when the type is initialized, and Update or ReloadPrinter
 * repeats it on demand. Printer turns one Win32_Printer result into a plain object by matching WMI
 * property names against its own public property names through reflection. All results are
 * process-wide static state, so a refresh is seen by every caller at once.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;

namespace SELDAZO.Sys
{
    public class SysInfo
    {
        public class CPUInfo
        {
            /// <summary>
            /// Returns the one shared list that Nested's constructor clears and refills, so a list
            /// reference a caller already holds changes in place after Update. The getter reads
            /// only Nested's static field, so calling Update first guarantees the list has been
            /// filled by a query; each entry is one object reported by Win32_Processor.
            /// </summary>
            public static List<CPU> CPUs
            {
                get { return Nested.cpus; }
            }


            /// <summary>
            /// Concatenates each CPU's two-line block in list order; with an empty list it returns
            /// an empty string.
            /// </summary>
            public static string ToString()
            {
                System.Text.StringBuilder str = new StringBuilder();

                foreach(CPU cpu in CPUs)
                {
                    str.Append(cpu.ToString());
                }

                return str.ToString();
            }

            /// <summary>
            /// The instance constructor runs the query but stores the results in a static field, so
            /// the instance carries no data of its own; creating one is how a refresh happens.
            /// </summary>
            private class Nested
            {
                internal static List<CPU> cpus = new List<CPU>();

                public Nested()
                {
                    // The same static list is reused for every query, so clearing first keeps the
                    // processors from an earlier query from piling up as duplicates.
                    cpus.Clear();

                    using (ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_Processor"))
                    {
                        using (ManagementObjectCollection coll = query.Get())
                        {
                            foreach (ManagementObject cpu in coll)
                            {
                                try
                                {
                                    // Convert.ToInt64 and Convert.ToInt32 turn a null WMI value
                                    // into 0; a value that cannot be converted throws, and that
                                    // processor is skipped, so the list can be shorter than the
                                    // number of processors reported.
                                    cpus.Add(new CPU(Convert.ToInt64(cpu["CurrentClockSpeed"]), Convert.ToInt32(cpu["LoadPercentage"])));
                                }
                                catch (Exception exc)
                                {
                                    exc.ToString();
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Snapshot of one processor at query time; its values do not change when Update runs
            /// again, only the list's contents are replaced.
            /// </summary>
            public class CPU
            {
                public CPU(long currentClockSpeed, int loadPercentage)
                {
                    this.currentClockSpeed = currentClockSpeed;
                    this.loadPercentage = loadPercentage;
                }

                public long CurrentClockSpeed
                {
                    get { return currentClockSpeed; }
                }

                public int LoadPercentage
                {
                    get { return loadPercentage; }
                }

                long currentClockSpeed;
                int loadPercentage;

                public override string ToString()
                {
                    StringBuilder str = new StringBuilder();

                    // The clock speed is printed with an MHz label, so 2400 gives the line
                    // "CurrentClockSpeed = 2400 MHz".
                    str.AppendLine("CurrentClockSpeed = " + CurrentClockSpeed + " MHz");
                    str.AppendLine("LoadPercentage = " + LoadPercentage + " %");

                    return str.ToString();
                }
            }

            public static void Update()
            {
                // Constructing a new Nested reruns the query and refills the shared static list;
                // the previous instance is simply replaced.
                nested = new Nested();
            }

            private static Nested nested = new Nested();
        }

        public class OSInfo
        {
            /// <summary>
            /// As in CPUInfo, the results go to static fields, so the public properties read zero
            /// until some Nested instance has been constructed.
            /// </summary>
            private class Nested
            {
                internal static ulong freePhysicalMemory;
                internal static ulong totalVirtualMemorySize;
                internal static ulong freeVirtualMemory;
                internal static ulong totalVisibleMemorySize;

                public Nested()
                {
                    using (ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem"))
                    {
                        using (ManagementObjectCollection col = query.Get())
                        {
                            if (!object.Equals(col, null) && col.Count > 0)
                            {
                                // Each returned object overwrites all four values, so if the query
                                // yields more than one object the last one wins.
                                foreach (ManagementObject o in col)
                                {
                                    Nested.freePhysicalMemory = Convert.ToUInt64(o["FreePhysicalMemory"]);
                                    Nested.totalVirtualMemorySize = Convert.ToUInt64(o["TotalVirtualMemorySize"]);
                                    Nested.freeVirtualMemory = Convert.ToUInt64(o["FreeVirtualMemory"].ToString());
                                    Nested.totalVisibleMemorySize = Convert.ToUInt64(o["TotalVisibleMemorySize"]);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the value as WMI reported it, which ToString treats as kilobytes. Call
            /// Update first to be sure it comes from a completed query rather than the zero
            /// default.
            /// </summary>
            public static ulong FreePhysicalMemory
            {
                get { return Nested.freePhysicalMemory; }
            }

            public static ulong TotalVirtualMemorySize
            {
                get { return Nested.totalVirtualMemorySize; }
            }

            public static ulong FreeVirtualMemory
            {
                get { return Nested.freeVirtualMemory; }
            }

            public static ulong TotalVisibleMemorySize
            {
                get { return Nested.totalVisibleMemorySize; }
            }

            public static string ToString()
            {
                System.Text.StringBuilder str = new StringBuilder();

                // Integer division by 1024 turns kilobytes into whole megabytes and truncates the
                // rest: 8389000 KB gives 8192 MB.
                str.AppendLine("FreePhysicalMemory = " + FreePhysicalMemory / 1024 + " MB");
                str.AppendLine("TotalVirtualMemorySize = " + TotalVirtualMemorySize / 1024 + " MB");
                str.AppendLine("FreeVirtualMemory = " + FreeVirtualMemory / 1024 + " MB");
                str.AppendLine("TotalVisibleMemorySize = " + TotalVisibleMemorySize / 1024 + " MB");

                return str.ToString();
            }

            public static void Update()
            {
                // Reruns the query, overwriting all four static values.
                nested = new Nested();
            }

            private static Nested nested = new Nested();
        }

        /// <summary>
        /// Keeps only printer names and asks WMI for just the Name column, while PrinterInfo loads
        /// every column into Printer objects.
        /// </summary>
        public class PrinterNames
        {
            private class Nested
            {
                internal Printer defaultPrinter;
                internal List<string> printerList = new List<string>();

                public Nested()
                {
                    ReadSystemPrinter();
                }

                internal void ReadSystemPrinter()
                {
                    // Clearing before refilling makes a reload replace the names instead of
                    // appending them again; the list object stays the same, so references already
                    // handed out see the new names.
                    printerList.Clear();
                    string q = "SELECT Name FROM Win32_Printer";
                    ObjectQuery query = new ObjectQuery(q);

                    using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(query))
                    {
                        foreach (ManagementObject oReturn in oSearcher.Get())
                        {
                            printerList.Add(oReturn["Name"].ToString());
                        }
                    }
                }
            }

            /// <summary>
            /// Reading this property touches the static nested field, so the type initializer has
            /// run the first query before the list is returned.
            /// </summary>
            public static List<string> Printer
            {
                get { return nested.printerList; }
            }

            private static Nested nested = new Nested();


            /// <summary>
            /// Refreshes in place on the existing Nested instance instead of creating a new one,
            /// unlike Update in CPUInfo and OSInfo.
            /// </summary>
            public static void ReloadPrinter()
            {
                nested.ReadSystemPrinter();
            }

        }

        public class PrinterInfo
        {
            private class Nested
            {
                internal Printer defaultPrinter;
                internal List<Printer> printerList = new List<Printer>();

                public Nested()
                {
                    ReadSystemPrinter();
                }

                internal void ReadSystemPrinter()
                {
                    printerList.Clear();
                    string q = "SELECT * FROM Win32_Printer";
                    ObjectQuery query = new ObjectQuery(q);

                    using (ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(query))
                    {
                        using (ManagementObjectCollection oReturnCollection = oSearcher.Get())
                        {
                            foreach (ManagementObject oReturn in oReturnCollection)
                            {
                                // Each WMI object becomes a Printer through the reflection-based
                                // constructor, which swallows failures per property, so one
                                // unreadable column does not drop the printer from the list.
                                printerList.Add(new Printer(oReturn));
                            }
                        }
                    }
                }
            }

            public static List<Printer> Printer
            {
                get { return nested.printerList; }
            }

            private static Nested nested = new Nested();


            /// <summary>
            /// Same in-place refresh as PrinterNames.ReloadPrinter, but rebuilds full Printer
            /// objects.
            /// </summary>
            public static void ReloadPrinter()
            {
                nested.ReadSystemPrinter();
            }
        }

        /// <summary>
        /// Plain data holder for Win32_Printer columns; a public property is filled from WMI only
        /// when its name matches a WMI property name exactly, so renaming a property cuts it off
        /// from its data.
        /// </summary>
        public class Printer
        {
            #region Deklarations
            ushort[] capabilities = new ushort[0];
            string caption = string.Empty;
            string[] capabilityDescriptions = new string[0];
            string comment = string.Empty;
            string deviceID = string.Empty;
            string driverName = string.Empty;
            /// <summary>
            /// Local and Shared start as true, so a printer whose value for them cannot be read or
            /// converted reports true rather than false.
            /// </summary>
            bool local = true;
            string location = string.Empty;
            string name = string.Empty;
            ushort[] paperSizesSupported = new ushort[0];
            string portName = string.Empty;
            string[] printerPaperNames = new string[0];
            bool shared = true;
            string shareName = string.Empty;
            string status = string.Empty;
            string systemName = string.Empty;

            int averagePagesPerMinute;
            bool _Default;
            int defaultPriority;
            int detectedErrorState;
            int extendedDetectedErrorState;
            int extendedPrinterStatus;
            bool hidden;
            int horizontalResolution;
            bool network;
            int printerState;
            int printerStatus;
            int verticalResolution;
            bool workOffline;
            #endregion

            #region Properties
            public int AveragePagesPerMinute
            {
                get { return averagePagesPerMinute; }
                set { averagePagesPerMinute = value; }
            }

            public ushort[] Capabilities
            {
                get { return capabilities; }
                set { capabilities = value; }
            }

            public string[] CapabilityDescriptions
            {
                get { return capabilityDescriptions; }
                set { capabilityDescriptions = value; }
            }

            public string Caption
            {
                get { return caption; }
                set { caption = value; }
            }

            public string Comment
            {
                get { return comment; }
                set { comment = value; }
            }

            /// <summary>
            /// The property name must stay Default, because the ManagementObject constructor looks
            /// up the WMI column by the property name.
            /// </summary>
            public bool Default
            {
                get { return _Default; }
                set { _Default = value; }
            }

            public int DefaultPriority
            {
                get { return defaultPriority; }
                set { defaultPriority = value; }
            }

            public int DetectedErrorState
            {
                get { return detectedErrorState; }
                set { detectedErrorState = value; }
            }

            public string DeviceID
            {
                get { return deviceID; }
                set { deviceID = value; }
            }

            public string DriverName
            {
                get { return driverName; }
                set { driverName = value; }
            }

            public int ExtendedDetectedErrorState
            {
                get { return extendedDetectedErrorState; }
                set { extendedDetectedErrorState = value; }
            }

            public int ExtendedPrinterStatus
            {
                get { return extendedPrinterStatus; }
                set { extendedPrinterStatus = value; }
            }

            public bool Hidden
            {
                get { return hidden; }
                set { hidden = value; }
            }

            public int HorizontalResolution
            {
                get { return horizontalResolution; }
                set { horizontalResolution = value; }
            }

            public bool Local
            {
                get { return local; }
                set { local = value; }
            }

            public string Location
            {
                get { return location; }
                set { location = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public bool Network
            {
                get { return network; }
                set { network = value; }
            }

            public ushort[] PaperSizesSupported
            {
                get { return paperSizesSupported; }
                set { paperSizesSupported = value; }
            }

            public string PortName
            {
                get { return portName; }
                set { portName = value; }
            }

            public string[] PrinterPaperNames
            {
                get { return printerPaperNames; }
                set { printerPaperNames = value; }
            }

            public int PrinterState
            {
                get { return printerState; }
                set { printerState = value; }
            }

            public int PrinterStatus
            {
                get { return printerStatus; }
                set { printerStatus = value; }
            }

            public bool Shared
            {
                get { return shared; }
                set { shared = value; }
            }

            public string ShareName
            {
                get { return shareName; }
                set { shareName = value; }
            }

            public string Status
            {
                get { return status; }
                set { status = value; }
            }

            public string SystemName
            {
                get { return systemName; }
                set { systemName = value; }
            }

            public int VerticalResolution
            {
                get { return verticalResolution; }
                set { verticalResolution = value; }
            }

            public bool WorkOffline
            {
                get { return workOffline; }
                set { workOffline = value; }
            }
            #endregion


            /// <summary>
            /// Leaves every field at its declared default: empty strings and arrays, true for Local
            /// and Shared, zero or false for the rest.
            /// </summary>
            public Printer()
            {

            }

            /// <summary>
            /// A null object leaves the Printer with its declared defaults; otherwise every public
            /// property is tried one by one.
            /// </summary>
            public Printer(ManagementObject mo)
            {
                if (!object.Equals(mo, null))
                {
                    List<System.Reflection.PropertyInfo> thisProps = new List<System.Reflection.PropertyInfo>(this.GetType().GetProperties());

                    foreach(System.Reflection.PropertyInfo prop in thisProps)
                    {
                        // For each writable property, the WMI value of the same name is read; a
                        // name that is not a Win32_Printer column makes the indexer throw, and the
                        // catch below skips that property.
                        if (!string.IsNullOrEmpty(prop.Name) && prop.CanWrite)
                        {
                            try
                            {
                                // A null result from TryConvert is not passed to SetValue, so
                                // the field keeps its declared default.
                                object value = TryConvert( mo[prop.Name], prop.PropertyType);
                                if (value != null)
                                {
                                    prop.SetValue(this, value, null);
                                }
                            }
                            catch (Exception exc)
                            {
                                // Catching every exception here keeps one failed property, such as
                                // an overflow during conversion, from stopping the rest.
                                exc.ToString();
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Resolves the target type by name with Type.GetType; an unknown name gives null, and
            /// the other overload then returns null.
            /// </summary>
            static object TryConvert(object obj, string typeName)
            {
                return TryConvert(obj, System.Type.GetType(typeName));
            }

            /// <summary>
            /// Returns obj unchanged when it already has the target type, the parsed enum member
            /// for enum targets, or the Convert.ChangeType result otherwise; a null input or type,
            /// or a FormatException, gives null. A UInt16 PrinterStatus of 3 becomes Int32 3 for
            /// the int property, while a UInt16[] for Capabilities already matches ushort[] and is
            /// returned as is.
            /// </summary>
            static object TryConvert(object obj, Type newType)
            {
                if (!object.Equals(obj, null) && !object.Equals(newType, null))
                {
                    if (!obj.GetType().Equals(newType))
                    {
                        try
                        {
                            // Enum targets are parsed from the value's string form, so both a
                            // member name and its number as text are accepted.
                            if (newType.BaseType.Equals(typeof(Enum)))
                            {
                                return Enum.Parse(newType, obj.ToString());
                            }
                            else
                            {
                                return Convert.ChangeType(obj, newType);
                            }
                        }
                        catch (FormatException frm)
                        {
                            // Only FormatException is caught here; an OverflowException, such as a
                            // UInt32 above int.MaxValue going into an int, or an
                            // InvalidCastException reaches the caller, where the Printer
                            // constructor's catch skips that property.
                            frm.ToString();
                        }
                    }
                    else return obj;
                }

                return null;
            }
        }
    }
}
