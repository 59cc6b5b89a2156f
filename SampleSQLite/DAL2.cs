/*
 * Reads and changes a second SQLite database file in the same way, with the projects table in
 * place of contacts. Most methods bind the caller's values as parameters, open the shared
 * connection, run one stored SQL string and close the connection in a finally block. ListRefresh
 * and reNew only build a command on that connection and leave running it to the caller.
 */
using System;
using System.Data.SQLite;

namespace SampleSQLite
{
    class DAL2
    {
        /// <summary>
        /// Returns song, artist and album for the first Music row whose SongName equals s exactly;
        /// if there is no such row, all three elements stay null.
        /// </summary>
        public string[] Select(string s)
        {
            string[] SelectResult = new string[3];

            SQLiteCommand cmd = new SQLiteCommand(q1, con);
            cmd.Parameters.AddWithValue("@SongName", s);
            con.Open();
            try
            {
                using (SQLiteDataReader objResult = cmd.ExecuteReader())
                {
                    if (objResult.Read())
                    {
                        SelectResult[0] = objResult["SongName"].ToString();
                        SelectResult[1] = objResult["ArtistName"].ToString();
                        SelectResult[2] = objResult["AlbumName"].ToString();
                    }
                }
            }
            finally
            {
                cmd.Dispose();
                con.Close();
            }

            return SelectResult;
        }

        /// <summary>
        /// Adds one projects row with s1 as pID and s2 as pName, binding them in the order of q2's
        /// placeholders.
        /// </summary>
        public void Insert(string s1, string s2)
        {
            SQLiteCommand cmd = new SQLiteCommand(q2, con);
            cmd.Parameters.AddWithValue("@pID", s1);
            cmd.Parameters.AddWithValue("@pName", s2);
            con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Deletes every projects row whose pName equals s, including duplicates.
        /// </summary>
        public void Delete(string s)
        {
            SQLiteCommand cmd = new SQLiteCommand(q6, con);
            cmd.Parameters.AddWithValue("@pName", s);
            con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Updates artist (s2) and album (s3) for each Music row named s1; the order in which
        /// parameters are added matches q4's placeholders.
        /// </summary>
        public void Update(string s1, string s2, string s3)
        {
            SQLiteCommand cmd = new SQLiteCommand(q4, con);
            cmd.Parameters.AddWithValue("@ArtistName", s2);
            cmd.Parameters.AddWithValue("@AlbumName", s3);
            cmd.Parameters.AddWithValue("@SongName", s1);
            con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Hands back an unexecuted query for all project names and IDs; the caller opens and
        /// closes the connection around it.
        /// </summary>
        public SQLiteCommand ListRefresh()
        {
            return new SQLiteCommand(q5, con);
        }

        /// <summary>
        /// Empties the projects table.
        /// </summary>
        public void dellAll()
        {
            SQLiteCommand cmd = new SQLiteCommand(q3, con);
            con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Builds an unexecuted substring search on pName: s = "web" becomes "%web%" and matches
        /// "Website". An empty s matches every non-null name.
        /// </summary>
        public SQLiteCommand reNew(string s)
        {
            string myquery = "SELECT pName,pID FROM projects WHERE pName like @pattern ";
            SQLiteCommand cmd = new SQLiteCommand(myquery, con);
            cmd.Parameters.AddWithValue("@pattern", "%" + s + "%");
            return cmd;
        }
        
        /// <summary>
        /// Each DAL2 instance shares this one connection. Each method opens it and closes it again
        /// before returning, also when its query fails.
        /// </summary>
        SQLiteConnection con = new SQLiteConnection(@"Data Source=C:\__erpTools/projects.sqlite;Version=3;");
        /// <summary>
        /// The placeholders in these strings are filled by parameters in the order each method adds
        /// them.
        /// </summary>
        string q1 = "SELECT SongName,ArtistName,AlbumName FROM Music WHERE SongName=?";
        string q2 = "INSERT INTO projects(pID,pName) VALUES(?,?)";
        string q3 = "DELETE FROM projects";
        string q4 = "UPDATE Music SET ArtistName=?, AlbumName=? WHERE SongName=?";
        string q5 = "SELECT pName,pID FROM projects";
        string q6 = "DELETE FROM projects WHERE pName=?";
    }
}
