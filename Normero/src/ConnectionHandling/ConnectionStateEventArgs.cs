using System;
using Normero.Networking;

namespace Normero.ConnectionHandling
{
    /// <summary>
    /// Data that is passed with the ConnectionStateEvent.
    /// </summary>
    public class ConnectionStateEventArgs : EventArgs
    {
        /// <summary>
        /// Carries everything the user interface needs to show one connection-state change;
        /// network, message and url may each be null.
        /// </summary>
        private UIHandlingMode uiHandlingMode;
        private State connectionState;
        private Network network;
        private string message;
        private string url;

        /// <summary>
        /// Create a Connection State Event Arg without a URL.
        /// </summary>
        public ConnectionStateEventArgs(UIHandlingMode uiHandlingMode, State connectionState, Network network, string message)
        {
            this.uiHandlingMode = uiHandlingMode;
            this.connectionState = connectionState;
            this.network = network;
            this.message = message;
            // Null marks that no URL accompanies this state; the Url getter returns it unchanged.
            this.url = null;
        }

        /// <summary>
        /// Create a Connection State Event Arg with a URL.
        /// </summary>
        public ConnectionStateEventArgs(UIHandlingMode uiHandlingMode, State connectionState, Network network, string message, string url)
        {
            this.uiHandlingMode = uiHandlingMode;
            this.connectionState = connectionState;
            this.network = network;
            this.message = message;
            this.url = url;
        }

        /// <summary>
        /// Gets the UIHandling mode. 
        /// </summary>
        public UIHandlingMode UIHandlingMode
        {
            get
            {
                return uiHandlingMode;
            }
        }

        /// <summary>
        /// Gets the connection state.
        /// </summary>
        public State ConnectionState
        {
            get
            {
                return connectionState;
            }
        }

        /// <summary>
        /// Gets the network.
        /// </summary>
        public Network Network
        {
            get
            {
                return network;
            }
        }

        /// <summary>
        /// Gets the message to display. 
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Gets the URL, if one was given.
        /// </summary>
        public string Url
        {
            get
            {
                return url;
            }
        }

        /// <summary>
        /// Null network, message or url print as "NULL" so the text always shows every field; the
        /// network is written with its detailed form.
        /// </summary>
        public override string ToString()
        {
            return string.Format("UIHandlingMode: {0}, State: {1}, Network: {2}, Message: {3}, URL: {4}",
                uiHandlingMode.ToString(), 
                connectionState.ToString(), 
                (network == null) ? "NULL" : network.ToString(true),
                (this.message == null) ? "NULL" : this.message,
                (this.url == null) ? "NULL" : this.url
                );
        }

        /// <summary>
        /// Gets if there is an SSID tied to this Connection State Event.
        /// </summary>
        public bool ContainsSSID
        {
            // False when there is no network or the network has no SSID, so callers can test this
            // before reading Network.SSID.
            get
            {
                if (network != null && network.SSID != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
