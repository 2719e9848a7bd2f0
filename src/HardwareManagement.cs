using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EvteLin
{
    // Unikalen kluch na mashinata za licenza
    public class HardwareManagement
    {
        /// <summary>
        /// This machine's key: a hash of the system's machine id (of the machine name where there
        /// is none), as 16 hex digits grouped by four.
        /// </summary>
        public string getUniqueID()
        {
            string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            using (MD5 md5 = MD5.Create())
            {
                string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(id))).Replace("-", "");
                return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
            }
        }
    }
}
