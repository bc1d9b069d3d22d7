/*
 * Wraps a single SQLite connection and one reused command for the profile database, both held in
 * static fields. The static constructor opens the file at DB.FullPathFileName on first use, and
 * Init creates the tables and indexes. Each query method clears the shared command, sets its SQL
 * and named parameters, and then runs it as a scalar or as a DataTable. Rows are turned into
 * WirelessNetworkProfile objects. Because the command is shared, two queries running at once would
 * overwrite each other's text and parameters, so callers hold Sync around each use.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Normero.Networking;
using Normero.SupplicantManagement;

namespace Normero.ProfileHandling
{
    class InternalDB
    {
        /// <summary>
        /// The database file path is appended to this prefix to form the full connection string.
        /// </summary>
        private const string ConnectionString = "Data Source=";

        /// <summary>
        /// The CHECK (id = 1) constraint plus the unique default id allow the meta table at most
        /// one row.
        /// </summary>
        static string CreateDatabase = @"CREATE TABLE IF NOT EXISTS profile (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    ssid CHAR(64),
    priority INT,
    wildcard INT,
    --any INT,    --Junk
    --input INT,  --Junk
    psk CHAR(64),
    wep_key0 CHAR(26),
    cpid INT
    );
    CREATE TABLE IF NOT EXISTS meta (
    id INT NOT NULL UNIQUE DEFAULT 1,
    jid TEXT,
    initial_db INT,
    CHECK (id = 1)
);";

        static string WildcardIndex = @"CREATE INDEX IF NOT EXISTS idx_wildcard ON profile (wildcard);";
        static string PriorityIndex = @"CREATE INDEX IF NOT EXISTS idx_priority ON profile (priority);";
        /// <summary>
        /// This unique (ssid, cpid) index is what makes INSERT OR REPLACE overwrite an existing
        /// row: adding "home" for cpid 7 twice leaves one row, while the same ssid under cpid 8
        /// becomes a second row.
        /// </summary>
        static string SSIDCpidIndex = @"CREATE UNIQUE INDEX IF NOT EXISTS idx_ssid_cpid ON profile (ssid, cpid);";

        /// <summary>
        /// No id is given, so it defaults to 1 and REPLACE always targets the single meta row; each
        /// call also resets initial_db to 0.
        /// </summary>
        static string _UpdateJid = @"INSERT OR REPLACE INTO meta ( jid, initial_db ) VALUES ( :jid, 0 );";

        static string _AddOrReplaceNetwork = @"INSERT OR REPLACE INTO profile (ssid,  priority,  wildcard,  psk,  wep_key0,  cpid) 
                          VALUES (:ssid, :priority, :wildcard, :psk, :wep_key0, :cpid);";

        static string _SelectJid = @"SELECT jid FROM meta;";
        static string _SelectInitial = @"SELECT initial_db FROM meta;";
        static string _SelectNetwork = @"SELECT id, ssid, priority, psk, wep_key0 FROM profile WHERE ssid=:ssid;";

        /// <summary>
        /// FindNetworks fills {0} with a comma-separated list of named placeholders, and the rows
        /// come back with the highest priority first.
        /// </summary>
        static string _FindNetworks = @"SELECT id, ssid, priority, psk, wep_key0 
    FROM profile 
   WHERE ssid in ({0})
   ORDER BY priority DESC;";

        /// <summary>
        /// The comparison is reversed: the stored ssid is the LIKE pattern and the queried name is
        /// the value. So a stored "guest%" with wildcard 1 matches "guest-lobby". SQLite LIKE
        /// ignores case for ASCII letters, and LIMIT 1 keeps only the highest-priority match.
        /// </summary>
        static string _FindNetworksWildcard = @"SELECT id, ssid, priority, psk, wep_key0 
    FROM profile 
   WHERE wildcard= '1' AND 
         :ssid LIKE ssid 
ORDER BY priority DESC LIMIT 1;";

        static string _DeleteByCpid = @"DELETE FROM profile WHERE cpid=:cpid;";
        static string _DeleteByCpidAndSsid = @"DELETE FROM profile WHERE cpid=:cpid AND ssid=:ssid;";
        static string _DropNetworks = @"DELETE FROM profile;";

        /// <summary>
        /// The one connection and one command are reused by every method, and they stay open for
        /// the lifetime of the process.
        /// </summary>
        static SQLiteConnection _Connection;
        static private SQLiteConnection Connection { get { return _Connection; } }
        static SQLiteCommand _Command;
        static object sync;
        /// <summary>
        /// This is the lock object DB takes before it touches the shared command; the level-6 log
        /// is below the output threshold.
        /// </summary>
        static public object Sync
        {
            get
            {
                Logger.Do(6, "Accessing Sync");
                return sync;
            }
        }

        /// <summary>
        /// Runs on first access to InternalDB. If it throws, the runtime reports a
        /// TypeInitializationException, and every later access to the class fails the same way.
        /// </summary>
        static InternalDB()
        {
            _Connection = null;
            _Command = null;
            sync = new object();
            Logger.Do(6,"ProfileManager.InternalDB static constructor: Connection=" + InternalDB.ConnectionString + DB.FullPathFileName);
            if (_Connection == null)
            {
                try
                {
                    _Connection = new SQLiteConnection(InternalDB.ConnectionString + DB.FullPathFileName);
                    string customPassword = "<DB_PASSWORD>";
                    // The password is set before Open so that the connection uses it when it opens
                    // the database file.
                    _Connection.SetPassword(customPassword);
                    _Connection.Open();
                }
                catch (Exception ex)
                {
                    if (ex.InnerException == null)
                    {
                        Logger.Do(0, "Exception with SQLiteConnection: " + ex.Message);
                    }
                    else
                    {
                        Logger.Do(0, "Exception with SQLiteConnection: " + ex.Message + ":" + ex.InnerException.Message);
                    }
                    throw ex;
                }

            }

            if (_Command == null)
            {
                try
                {
                    _Command = new SQLiteCommand(_Connection);
                }
                catch (Exception ex)
                {
                    if (ex.InnerException == null)
                    {
                        Logger.Do(0, "Exception with SQLiteCommand: " + ex.Message);
                    }
                    else
                    {
                        Logger.Do(0, "Exception with SQLiteCommand: " + ex.Message + ":" + ex.InnerException.Message);
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Clearing before each use stops parameters left over from the previous query from being
        /// sent with the next one.
        /// </summary>
        static private void CommandClear()
        {
            _Command.CommandText = "";
            _Command.Parameters.Clear();
        }
        static private SQLiteCommand Command { get { return _Command; } }

        /// <summary>
        /// Used by Init for schema statements. It returns the first column of the first result row
        /// as text, or "" when the statement returns no rows, as CREATE statements do.
        /// </summary>
        static private string ExecuteDML(string sql)
        {
            CommandClear();
            Command.CommandText = sql;
            object rows = Command.ExecuteScalar();
            string ret = "";
            if (rows != null)
            {
                ret = rows.ToString();
            }
            Logger.Do(6, String.Format("Exec: {0} Result: {1}", Command.CommandText, ret));
            return ret;
        }

        /// <summary>
        /// Reads every row of the current command's result into memory and closes the reader before
        /// returning.
        /// </summary>
        static private DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            SQLiteDataReader reader = Command.ExecuteReader();
            dt.Load(reader);
            reader.Close();
            return dt;
        }

        /// <summary>
        /// Runs whatever is currently prepared on the shared command. INSERT and DELETE statements
        /// return no row, so their result here is "".
        /// </summary>
        static string ExecuteScalar()
        {
            object rows = Command.ExecuteScalar();
            string ret = "";
            if (rows != null)
            {
                ret = rows.ToString();
            }

            Logger.Do(6, String.Format("Executed: {0} Result: {1}", Command.CommandText, ret));
            foreach (SQLiteParameter p in Command.Parameters)
            {
                Logger.Do(6, String.Format("Param: {0}({1}):{2}", p.ParameterName,p.DbType,p.Value));
            }
            return ret;
        }

        static DataTable Select()
        {
            DataTable dt = GetDataTable();
            LogDataTable(dt);
            return dt;
        }

        static public string SelectJid()
        {
            CommandClear();
            Command.CommandText = _SelectJid;
            return ExecuteScalar();
        }

        /// <summary>
        /// Returns false when the meta table has no row. Convert.ToBoolean treats any nonzero
        /// initial_db as true, so after UpdateJid has stored 0 this returns false.
        /// </summary>
        static public bool IsInitial()
        {
            CommandClear();
            Command.CommandText = _SelectInitial;
            bool initial = false;
            DataTable dt = Select();
            if (dt.Rows.Count > 0 && dt.Columns.Count > 0)
            {
                initial = Convert.ToBoolean(dt.Rows[0][dt.Columns[0].ColumnName]);
            }
            return initial;
        }

        static DataTable SelectNetwork(string _ssid)
        {
            CommandClear();
            Command.CommandText = _SelectNetwork;
            SQLiteParameter param0 = new SQLiteParameter(":ssid");
            param0.Value = _ssid.ToLower();
            Command.Parameters.Add(param0);
            return Select();
        }

        /// <summary>
        /// When a row has both keys, WEP wins. A NULL column converts to "", so a row with neither
        /// key gets security type None. HiddenSSID and Personal are always set to false.
        /// </summary>
        static private ProfileList DataTableToProfileList(DataTable dt)
        {
            ProfileList profileList = new ProfileList(true);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                Normero.SupplicantManagement.WirelessNetworkProfile profile = new Normero.SupplicantManagement.WirelessNetworkProfile();
                profile.SSID = new SSID(Convert.ToString(row["ssid"]));
                profile.Priority = Convert.ToInt32(row["priority"]);
                profile.HiddenSSID = false;
                profile.Personal = false;
                string wep_key0 = Convert.ToString(row["wep_key0"]).Trim();
                bool isWep = (wep_key0 != null && wep_key0.Length > 0);
                string psk = Convert.ToString(row["psk"]).Trim();
                bool isWpa = (psk != null && psk.Length > 0);

                if (isWep)
                {
                    profile.Security.Add(SupplicantManagement.Security.Type.WEP);
                    // The stored key text is passed to ParseHexString rather than used as it is.
                    profile.Key = SupplicantManagement.ProfileStore.ParseHexString(wep_key0);
                }
                else if (isWpa)
                {
                    profile.Security.Add(SupplicantManagement.Security.Type.WPAPSKAll);
                    profile.Key = SupplicantManagement.ProfileStore.ParseHexString(psk);
                }
                else
                {
                    profile.Security.Add(SupplicantManagement.Security.Type.None);
                }
                profileList.Add(profile);
            }
            return profileList;
        }

        /// <summary>
        /// An empty list returns before any SQL runs. For three profiles the IN list becomes
        /// ":ssid0,:ssid1,:ssid2", with one bound parameter for each lowercased encoded name.
        /// </summary>
        static public ProfileList FindNetworks(ProfileList profileList)
        {
            if (profileList.Count == 0)
            {
                return new ProfileList();
            }
            CommandClear();
            string ssidList = "";
            int n = 0;
            int count = profileList.Count;
            foreach (Normero.SupplicantManagement.WirelessNetworkProfile profile in profileList)
            {
                string paramName = ":ssid" + n;
                ssidList += paramName;
                SQLiteParameter param = new SQLiteParameter(paramName);
                param.Value = profile.SSID.ToEncodedString().ToLower();
                Command.Parameters.Add(param);
                // Adds a comma after every placeholder except the last one: with count 3, the
                // comma is added when n becomes 1 and 2 but not 3.
                if (++n < count)
                {
                    ssidList += ",";
                }
            }
            string myCommand = string.Format(_FindNetworks, ssidList);
            Command.CommandText = myCommand;
            return DataTableToProfileList(Select());
        }

        /// <summary>
        /// This is the single-name form of the IN query, bound to one :ssid parameter.
        /// </summary>
        static public ProfileList FindNetworks(string _ssid)
        {
            string ssidList = ":ssid";
            string myCommand = string.Format(_FindNetworks, ssidList);
            CommandClear();
            Command.CommandText = myCommand;
            SQLiteParameter param0 = new SQLiteParameter(":ssid");
            param0.Value = _ssid.ToLower();
            Command.Parameters.Add(param0);
            return DataTableToProfileList(Select());
        }

        static public ProfileList FindNetworksWildcard(string _ssid)
        {
            CommandClear();
            Command.CommandText = _FindNetworksWildcard;
            SQLiteParameter param0 = new SQLiteParameter(":ssid");
            param0.Value = _ssid.ToLower();
            Command.Parameters.Add(param0);
            return DataTableToProfileList(Select());
        }

        /// <summary>
        /// Removes every profile row stored under the given cpid, whatever its ssid.
        /// </summary>
        static public string DeleteByCpid(string _cpid)
        {
            CommandClear();
            Command.CommandText = _DeleteByCpid;
            SQLiteParameter param0 = new SQLiteParameter(":cpid");
            param0.Value = _cpid;
            Command.Parameters.Add(param0);
            return ExecuteScalar();
        }

        /// <summary>
        /// The ssid is lowercased here to match how AddOrReplaceNetwork stores it.
        /// </summary>
        static public string DeleteByCpidAndSsid(string _cpid, string _ssid)
        {
            CommandClear();
            Command.CommandText = _DeleteByCpidAndSsid;
            SQLiteParameter param0 = new SQLiteParameter(":cpid");
            param0.Value = _cpid;
            Command.Parameters.Add(param0);
            SQLiteParameter param1 = new SQLiteParameter(":ssid");
            param1.Value = _ssid.ToLower();
            Command.Parameters.Add(param1);
            return ExecuteScalar();
        }

        static public string DropNetworks()
        {
            CommandClear();
            Command.CommandText = _DropNetworks;
            return ExecuteScalar();
        }

        /// <summary>
        /// Returns the separator that goes after position x: with count 3, positions 0 and 1 get
        /// "," and position 2 gets "".
        /// </summary>
        static private string delim(int x, int count)
        {
            if (x >= (count - 1))
            {
                return "";
            }
            return ",";
        }

        /// <summary>
        /// Writes the command, its parameters, a header line of column names and then one
        /// comma-separated line per row. All of it is logged at level 5, above Logger's threshold
        /// of 4.
        /// </summary>
        static private void LogDataTable(DataTable dt)
        {
            Logger.Do(5, String.Format(@"Executed:" + Command.CommandText));
            foreach (SQLiteParameter p in Command.Parameters)
            {
                Logger.Do(5, String.Format("Param: {0}({1}):{2}", p.ParameterName, p.DbType, p.Value));
            }
            DataRow[] drs = dt.Select();

            int i;
            int j;
            string s;
            s = "";
            for (i = 0; i < dt.Columns.Count; i++)
            {
                DataColumn dc = dt.Columns[i];
                s += dc.ColumnName + delim(i, dt.Columns.Count);
            }
            Logger.Do(5, s);
            for (i = 0; i < dt.Rows.Count; i++)
            {
                s = "";
                for (j = 0; j < dt.Columns.Count; j++)
                {
                    DataColumn dc = dt.Columns[j];
                    s += String.Format("{0}{2}", drs[i][dc.ColumnName], drs[i][dc.ColumnName].GetType(), delim(j, dt.Columns.Count));
                }
                Logger.Do(5, s);
            }
        }

        static public string UpdateJid(string _jid)
        {
            CommandClear();
            Command.CommandText = _UpdateJid;
            SQLiteParameter param0 = new SQLiteParameter(":jid");
            param0.Value = _jid;
            Command.Parameters.Add(param0);
            return ExecuteScalar();
        }

        /// <summary>
        /// Every value is bound as a string. Only ssid is lowercased, so the lowercased lookups
        /// find it; the psk and wep_key0 texts are stored as they are given.
        /// </summary>
        static public string AddOrReplaceNetwork(string _ssid, string _priority, string _wildcard, string _psk, string _wep_key0, string _cpid)
        {
            CommandClear();
            Command.CommandText = _AddOrReplaceNetwork;
            SQLiteParameter param0 = new SQLiteParameter(":ssid");
            param0.Value = _ssid.ToLower();
            Command.Parameters.Add(param0);
            SQLiteParameter param1 = new SQLiteParameter(":priority");
            param1.Value = _priority;
            Command.Parameters.Add(param1);
            SQLiteParameter param2 = new SQLiteParameter(":wildcard");
            param2.Value = _wildcard;
            Command.Parameters.Add(param2);
            SQLiteParameter param3 = new SQLiteParameter(":psk");
            param3.Value = _psk;
            Command.Parameters.Add(param3);
            SQLiteParameter param4 = new SQLiteParameter(":wep_key0");
            param4.Value = _wep_key0;
            Command.Parameters.Add(param4);
            SQLiteParameter param5 = new SQLiteParameter(":cpid");
            param5.Value = _cpid;
            Command.Parameters.Add(param5);
            return ExecuteScalar();
        }

        /// <summary>
        /// The transaction belongs to the shared connection, so commands run on it before commit or
        /// rollback are part of that transaction.
        /// </summary>
        static public SQLiteTransaction BeginTransaction()
        {
            return InternalDB.Connection.BeginTransaction();
        }

        /// <summary>
        /// The tables are created before the indexes that refer to them. Every statement uses IF
        /// NOT EXISTS, so calling Init again on an existing database changes nothing.
        /// </summary>
        static public void Init()
        {
            ExecuteDML(CreateDatabase);
            ExecuteDML(WildcardIndex);
            ExecuteDML(PriorityIndex);
            ExecuteDML(SSIDCpidIndex);
        }
    }
}
