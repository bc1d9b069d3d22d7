/*
 * An exception that carries, beside its message, the manager name, the version found and the
 * minimum version, all kept as plain public strings for whoever catches it.
 */
using System;
using Normero.Networking;

namespace Normero.SupplicantManagement {
    public class UnsupportedVersionException : System.ApplicationException {
        public string Manager;
        public string Version;
        public string MinimumVersion;
        public UnsupportedVersionException(string message, string manager, string version, string minimumVersion) : base(message) {
            Manager = manager;
            Version = version;
            MinimumVersion = minimumVersion;
        }
    }
}
