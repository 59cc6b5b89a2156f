/*
 * Reads and changes a SQLite database file through one private connection, using a contacts table
 * and a Music table. Most methods build a command from one of the stored SQL strings, bind the
 * caller's values as parameters, open the connection, run the command and close the connection in
 * a finally block. ListRefresh and reNew instead return a command that has not been run, tied to
 * the same connection, and leave opening, executing and closing to the caller.
 */
using System;
using System.Data.SQLite;

namespace SampleSQLite
{
    internal class DAL
    {
        /// <summary>
        /// Looks up a song by exact name and returns its song, artist and album as strings, in that
        /// order. Only the first matching row is read, and if no row matches, all three elements
        /// stay null.
        /// </summary>
        public string[] Select(string s)
        {
            string[] SelectResult = new string[3];

            SQLiteCommand cmd = new SQLiteCommand(q1, con);
            cmd.Parameters.AddWithValue("@SongName", s);
            con.Open();
            try
            {
                // The using block closes the reader before the finally block closes the
                // connection.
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
        /// Adds one contacts row with s1 as cID and s2 as cName; the parameters are added in the
        /// same order as the placeholders in q2.
        /// </summary>
        public void Insert(string s1, string s2)
        {
            SQLiteCommand cmd = new SQLiteCommand(q2, con);
            cmd.Parameters.AddWithValue("@cID", s1);
            cmd.Parameters.AddWithValue("@cName", s2);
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
        /// Deletes every contacts row whose cName equals s exactly, so all rows with a duplicate
        /// name go together; with no match, nothing is deleted.
        /// </summary>
        public void Delete(string s)
        {
            SQLiteCommand cmd = new SQLiteCommand(q6, con);
            cmd.Parameters.AddWithValue("@cName", s);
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
        /// Sets the artist (s2) and album (s3) of every Music row whose SongName equals s1; the
        /// parameters are added as artist, album, song to follow the placeholder order in q4.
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
        /// Returns a query for all contact names and IDs without running it; con is not opened
        /// here, so whoever executes the command opens and closes the connection.
        /// </summary>
        public SQLiteCommand ListRefresh()
        {
            return new SQLiteCommand(q5, con);
        }

        /// <summary>
        /// Removes every row of contacts in one statement.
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
        /// Builds, but does not run, a search for contacts whose cName contains s anywhere. For s =
        /// "an" the pattern is "%an%", which matches "Dana". An empty s matches every non-null
        /// name, and any % or _ in s acts as a wildcard.
        /// </summary>
        public SQLiteCommand reNew(string s)
        {
            string myquery = "SELECT cName,cID FROM contacts WHERE cName like @pattern ";
            SQLiteCommand cmd = new SQLiteCommand(myquery, con);
            cmd.Parameters.AddWithValue("@pattern", "%" + s + "%");
            return cmd;
        }

        /// <summary>
        /// Each DAL instance shares this one connection. Each method opens it and closes it again
        /// before returning, also when its query fails.
        /// </summary>
        SQLiteConnection con = new SQLiteConnection(@"Data Source=C:\__erpTools/contacts.sqlite;Version=3;");
        /// <summary>
        /// The SQL strings use ? placeholders, and each method adds its parameters in placeholder
        /// order.
        /// </summary>
        string q1 = "SELECT SongName,ArtistName,AlbumName FROM Music WHERE SongName=?";
        string q2 = "INSERT INTO contacts(cID,cName) VALUES(?,?)";
        string q3 = "DELETE FROM contacts";
        string q4 = "UPDATE Music SET ArtistName=?, AlbumName=? WHERE SongName=?";
        string q5 = "SELECT cName,cID FROM contacts";
        string q6 = "DELETE FROM contacts WHERE cName=?";
    }
}
