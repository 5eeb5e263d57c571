// Stand-in for WMI's System.Management.ManagementObject, built into the program where the real
// System.Management is not used (not on Windows): the members that Container.SerialOlustur calls.
// VolumeSerialNumber of the disk is the file system id of the volume that holds the root folder,
// in hex as Windows gives it.
namespace System.Management
{
    using System.Collections.Generic;
    using Mono.Unix;
    using Mono.Unix.Native;

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public ManagementObject(string path)
        {
        }

        public void Get()
        {
            Statvfs stat;
            UnixMarshal.ThrowExceptionForLastErrorIf(Syscall.statvfs("/", out stat));
            properties["VolumeSerialNumber"] = ((uint)stat.f_fsid).ToString("X8");
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}
