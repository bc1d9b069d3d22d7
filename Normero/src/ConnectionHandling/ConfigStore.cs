/*
 * Stores one byte array as a file named config inside a Normero folder under the user's
 * application-data directory. The constructor must run first: it creates that folder when it is
 * missing and sets the static path that both SaveConfig and LoadConfig use.
 */
using System;
using System.IO;

namespace Normero.ConnectionHandling
{
    public class ConfigStore
    {
        readonly static String configFileName = "config";
        readonly static String subfolderName = "Normero";
        static String configFilePathname;
        public ConfigStore()
        {
            String configFolderPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), ConfigStore.subfolderName);
            if (!Directory.Exists(configFolderPath))
            {
                Directory.CreateDirectory(configFolderPath);
            }
            // The path is static, so every instance shares it, and each new instance assigns the
            // same value again.
            ConfigStore.configFilePathname = Path.Combine(configFolderPath, ConfigStore.configFileName);
        }
        /// <summary>
        /// A null array writes nothing and leaves any existing file as it is; an exception while
        /// writing is caught and discarded, so the caller gets no error.
        /// </summary>
        public void SaveConfig(Byte[] configDataBytes)
        {
            try
            {
                if (configDataBytes != null)
                {
                    // FileMode.Create truncates an existing file, so the new bytes replace the old
                    // contents completely.
                    FileStream configFileHandle = new FileStream(ConfigStore.configFilePathname, FileMode.Create);
                    configFileHandle.Write(configDataBytes, 0, configDataBytes.Length);
                    configFileHandle.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        public Byte[] LoadConfig()
        {
            try
            {
                FileStream configFileHandle = new FileStream(ConfigStore.configFilePathname, FileMode.Open);
                Byte[] configDataBytes = new Byte[configFileHandle.Length];
                configFileHandle.Read(configDataBytes, 0, (Int32)configFileHandle.Length);
                configFileHandle.Close();
                return configDataBytes;
            }
            catch (Exception)
            {
                // A missing file or a read error gives null instead of an exception.
                return null;
            }
        }
    }
}
