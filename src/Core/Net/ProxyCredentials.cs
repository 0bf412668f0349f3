/*
 * Gives proxy credentials to networking code as a NetworkCredential, built from the user name and
 * password that Load returns.
 */
using System;
using System.IO.IsolatedStorage;
using System.Net;
using Intuit.Jalrato.Map.Core.ExceptionHandling;

namespace Intuit.Jalrato.Map.Core.Net
{
    internal static partial class ProxyCredentials
    {
        #region Credentials nested class

        /// <summary>
        /// Plain serializable holder for the two strings; unset fields stay null.
        /// </summary>
        [Serializable]
        public sealed class Credentials
        {
            private string mUserName;
            public string UserName
            {
                get { return mUserName; }
                set { mUserName = value; }
            }

            private string mPassword;
            public string Password
            {
                get { return mPassword; }
                set { mPassword = value; }
            }
        }

        #endregion

        #region Constant fields

        private const String PROXY_CREDENTIALS_FILE_NAME = "ProxyCredentials";

        #endregion

        #region Properties

        public static NetworkCredential NetworkCredential
        {
            // Loads again on every read, so each access reflects the stored values at that moment
            // and returns a new NetworkCredential. Null means nothing was loaded.
            get
            {
                // Load proxy credentials from isolated storage.
                Credentials proxyCredentials = Load();

                // If still nothing, bail.
                if (proxyCredentials == null)
                    return null;

                // Convert the loaded credentials to NetworkCredential form.
                NetworkCredential networkCredential = new NetworkCredential();
                networkCredential.UserName = proxyCredentials.UserName;
                networkCredential.Password = proxyCredentials.Password;

                return networkCredential;
            }
        }

        #endregion
    }
}
