using System;

namespace GalroRa.WipomClient.Helpers
{
    /// <summary>
    /// A saved SSH login (host, port, user, password) for the installer of FormInitialSetup.
    /// </summary>
    public class SshProfile
    {
        public string ProfileName { get; set; }
        public string Host { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Throws ArgumentException when the host or user name is empty or the port is not 1-65535.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrWhiteSpace(Host))
                throw new ArgumentException("Host is not set.");
            if (string.IsNullOrWhiteSpace(Username))
                throw new ArgumentException("Username is not set.");
            if (Port < 1 || Port > 65535)
                throw new ArgumentException("Port must be in range 1..65535.");
        }
    }
}
