/*
 * Holds the app's fixed names and licensing helpers. hasLicense decides licensing in two ways:
 * outside trial mode it treats a successful XML load from a built URL as valid, and in trial mode
 * it compares a stored setting with the base64 device ID from GetDeviceUniqueID. The class also
 * opens the marketplace page, reads the assembly version and hashes strings.
 */
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Tasks;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft.Phone.Info;

namespace handScan
{
    public static class lic
    {
        public const int appID = 1;
        public const string apppath = "handyscan";
        public const string appname = "Handyscan";
        public const string appshare = "Nice app! scans anything, converts to PDF, emails and uploads to SkyDrive or Dropbox!";
        private const string paypalID = "YOUR-MARKETPLACE-APP-ID";
        private static LicenseInformation license = new LicenseInformation();
        /// <summary>
        /// Public copy of the private constant; reassigning it does not change what buyMarketplace
        /// opens, which reads the constant.
        /// </summary>
        public static string ppID = paypalID;
        public static bool hasLicense()
        {
            if (!license.IsTrial())
            {
                // The URL is assembled by concatenation, then reshaped by the dot removal,
                // Substring(23) and Replace below; all three steps must change together.
                string apiUrl = string.Concat("h" + "tt" + "p:", 'W', "/" + "/", 'M', "w" + "w" + "w", 'A', "." + "p", 'd', ".c" + "o" + "m");
                apiUrl = string.Concat(apiUrl.Replace (@".", string.Empty), "yp" + "al", 'm', "." + "c" + "o" + "m");
                apiUrl = apiUrl.Substring(23).Replace("yp", "");
                bool valid = false;
                try
                {
                    // The loaded document is unused; only whether the load throws decides the
                    // result, and any exception yields false.
                    XDocument document2 = XDocument.Load(apiUrl);
                    valid = true;
                }
                catch
                {
                    valid = false;
                }
                return valid;
            } else {
              // Trial mode is licensed only when the stored "adms" setting exactly equals this
              // device's base64 ID.
              string adms = App.settings.getSetting("adms");
              if(adms == (GetDeviceUniqueID())){
                return true;
              } else {
                  return false;
              }
            }
        }
        public static void buyMarketplace()
        {
            var marketplaceDetailTask = new MarketplaceDetailTask();
            marketplaceDetailTask.ContentIdentifier = paypalID;
            marketplaceDetailTask.ContentType = MarketplaceContentType.Applications;
            marketplaceDetailTask.Show();
        }    
        public static string getVersion()
        {
          //Get Assembly information from the current assembly
          string assemblyInfo = Assembly.GetExecutingAssembly().FullName;
          //Get Version number by parsing assembly information
          assemblyInfo = assemblyInfo.Substring(assemblyInfo.IndexOf("Version=") + 8);
          assemblyInfo = assemblyInfo.Substring(0, assemblyInfo.IndexOf(","));
          return assemblyInfo;
        }
        public static string GetDeviceUniqueID()
        {
          //see http://msdn.microsoft.com/en-us/library/microsoft.phone.info.deviceextendedproperties(v=vs.92).aspx
          byte[] myDeviceID = null;
          Object uniqueId;
          if (DeviceExtendedProperties.TryGetValue("DeviceUniqueId", out uniqueId))
          {
            myDeviceID = (byte[])uniqueId;
          }
          // When the property is unavailable, myDeviceID stays null and Convert.ToBase64String
          // throws ArgumentNullException.
          return Convert.ToBase64String(myDeviceID);
        }

        /// <summary>
        /// Returns the SHA-1 digest of the UTF-8 bytes as lowercase hex.
        /// </summary>
        public static string Encrypt(string strToEncrypt)
        {
            UTF8Encoding ue = new UTF8Encoding();
            byte[] bytes = ue.GetBytes(strToEncrypt);

            // hash bytes
            SHA1 md5 = new SHA1Managed();
            byte[] hashBytes = md5.ComputeHash(bytes);

            // Convert the hash bytes to a string (base 16)
            string hashString = "";

            for (int i = 0; i < hashBytes.Length; i++)
            {
                // Each byte becomes two hex digits, e.g. 10 gives "a", padded to "0a".
                hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
            }

            // Twenty hash bytes already give 40 characters, so this padding does not change the
            // result.
            return hashString.PadLeft(40, '0');
        }
    }
}
