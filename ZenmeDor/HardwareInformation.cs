/*
 * Takes a one-time snapshot of machine identifiers through WMI (System.Management) when the
 * instance is constructed. It collects three things: the volume serial number of the drive holding
 * the system directory, the processor IDs, and the MAC addresses of IP-enabled network adapters.
 * The values never change after construction, so the validators create a new instance on every
 * check to see the current hardware.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;

namespace ZenmeDor
{


    /// <summary>
    ///   Class that retrieves hardware information for the system it is executed on.
    /// </summary>
    public class HardwareInformation
    {


        /// <summary>
        /// The placeholder takes a single drive letter. For example, "C" yields
        /// win32_logicaldisk.deviceid="C:".
        /// </summary>
        private const string DiscQueryTemplate = "win32_logicaldisk.deviceid=\"{0}:\"";
        private const string VolumeSerialNumberAttributeName = "VolumeSerialNumber";
        private const string NetworkAdapterConfigurationQuery = "Win32_NetworkAdapterConfiguration";
        private const string IpEnabledAttributeName = "IPEnabled";
        private const string MacAddressAttributeName = "MacAddress";
        private const string ProcessorAttributeName = "Win32_Processor";
        private const string ProcessorIdAttributeName = "ProcessorId";
        /// <summary>
        /// The properties return these arrays themselves rather than copies.
        /// </summary>
        private readonly string[] _CpuIds;
        private readonly string[] _NiCs;
        private readonly string _PrimaryHardDriveId;

        public HardwareInformation()
        {
            _PrimaryHardDriveId = SetDiskID();
            _CpuIds = GetCpuIds();
            _NiCs = GetNics();
        }

        public string PrimaryHardDriveId
        {
            get { return _PrimaryHardDriveId; }
        }

        public string[] CpuIds
        {
            get { return _CpuIds; }
        }

        public string[] Nics
        {
            get { return _NiCs; }
        }

        private static string[] GetNics()
        {
            var mgmtClass = new ManagementClass(NetworkAdapterConfigurationQuery);
            ManagementObjectCollection instances = mgmtClass.GetInstances();
            var result = new List<string>();
            foreach (ManagementObject mo in instances)
            {
                // An adapter is listed only when IP is enabled and it reports a MAC address, so
                // disabled or virtual adapters without a MAC are not counted.
                if ((bool)mo[IpEnabledAttributeName] == true)
                    if (mo[MacAddressAttributeName] != null)
                        result.Add(mo[MacAddressAttributeName].ToString());
                // Each management object is disposed as soon as it has been read.
                mo.Dispose();
            }
           
            return result.ToArray();
        }

        private static string[] GetCpuIds()
        {
            var mgmtClass = new ManagementClass(ProcessorAttributeName);
            ManagementObjectCollection instances = mgmtClass.GetInstances();
            //Less efficient than simple array but makes code clearer since there are unlikely to be more than 
            //1 or 2 CPU IDs to retrieve.
            ICollection<string> result = new List<string>();
            foreach (ManagementObject mo in instances)
            {
                object processorIdValue = mo.Properties[ProcessorIdAttributeName].Value;
                // Processors that report no ProcessorId are skipped, so the array can be shorter
                // than the number of processors.
                if (processorIdValue != null)
                {
                    result.Add(processorIdValue.ToString());
                }
                mo.Dispose();
            }
            return result.ToArray();
        }

        private static string SetDiskID()
        {
            var windowsDir = new DirectoryInfo(Environment.SystemDirectory);
            // Takes the first character of the root. For example, a system directory under "C:\"
            // gives "C".
            string querSyField = windowsDir.Root.Name.Substring(0, 1);
            var queryField = new ManagementObject(string.Format(DiscQueryTemplate, querSyField));
            // Get loads the object's properties before the serial number is read.
            queryField.Get();
            string diskId = null;
            if (queryField[VolumeSerialNumberAttributeName] != null)
            {
                diskId = queryField[VolumeSerialNumberAttributeName].ToString();
            }
            // Returns null when the volume reports no serial number.
            return diskId;
        }
    }
}
