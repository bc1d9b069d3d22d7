/*
 * Holds a username and password tied to one SSID: the constructor stores the three values as
 * given, and the read-only properties return the same public fields, which callers can still
 * change directly.
 */
using Normero.Networking;


//--------------------------------------------------------------------------------
namespace Normero.ConnectionHandling
{ //ns


    public class Credentials
    { //cl

        public string username;
        public string password;
        public SSID ssid;

        public Credentials(SSID ssid, string username, string password)
        {//constructor

            this.ssid = ssid;
            this.username = username;
            this.password = password;
        }//constructor

        public SSID SSID
        {
            get { return ssid; }
        }

        public string Username
        {
            get { return username; }
        }

        public string Password
        {
            get { return password; }
        }

    } //cl

} //ns
