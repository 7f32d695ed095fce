/*
 * Wraps one open SQLite connection to a food database and turns search terms, food groups and
 * settings into parameterized queries. The rows from these queries become FoodGroupResult,
 * FoodResult, NutrientResult and Weight objects. SearchGroups and SearchFood share makewhere,
 * which builds the keyword WHERE clause and fills a list of values that are bound as positional
 * parameters in clause order. GetNutrients and GetWeights take a FoodResult and use its Code as
 * the food key, filtering rows by Config settings and by the HIDE table, which Hide edits and
 * Hidden lists. The file name is kept in a static field, so later parameterless constructions
 * reopen the same file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SQLite;  // Sqlite.org    

namespace EvvaRo.USDA
{
    /// <summary>
    /// Connect to the database and retrieve the Food, Nutrient, and Weights
    /// </summary>
    class Database : IDisposable
    {
        /// <summary>
        /// Shared by all instances and set by the file constructor before the existence check, so
        /// it keeps the last name passed even if that file was missing; the parameterless
        /// constructor reads it.
        /// </summary>
        static string filename = null;
        
        /// <summary>
        /// Reopens the file last given to the other constructor; if none has been given yet, the
        /// null name makes that constructor throw ApplicationException.
        /// </summary>
        internal Database() : this(filename) { }

        /// <summary>
        /// Every query builds its command on this connection; Close sets it back to null.
        /// </summary>
        SQLiteConnection connection = null;

        internal Database(string file)
        {
            if (file == null) throw new ApplicationException("DB filename not set.");
            filename = file;
            if (!File.Exists(file)) throw new FileNotFoundException("Can't find Database File", file);
            
            connection = new SQLiteConnection("Data Source=" + file);
            connection.Open();
        }

        /* Utility methods that don't need a specific instance
         * These have names that identify what they do.
         */
        internal static void Remove(string path)
        {
            // Needs no instance or open connection, only the path of the file to delete.
            File.Delete(path);
        }
        internal int Count
        {
            get
            {
                // COUNT(*) over FOOD_DES gives the number of foods; the property returns 0 if the
                // reader yields no row.
                string cmd = "SELECT COUNT(*) FROM FOOD_DES";
                using (SQLiteCommand command = new SQLiteCommand(connection))
                {
                    command.CommandText = cmd;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        int data = 0;
                        if (reader.HasRows)
                        {
                            reader.Read();
                            data = reader.GetInt32(0);
                        }
                        return data;
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs a statement that returns no rows on the shared connection and disposes the command
        /// afterwards.
        /// </summary>
        void Execute(string command)
        {
            using (SQLiteCommand com = new SQLiteCommand(connection))
            {
                com.CommandText = command;
                com.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Call this if you are finished with this instance of the database object to release the connection
        /// </summary>
        internal void Close()
        {
            // Setting connection to null after closing makes a second call, such as Dispose after
            // an explicit Close, do nothing.
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }
        /// <summary>
        /// Builds the WHERE body for a search: each key of term becomes a REGEXP test on Long_Desc
        /// joined by AND, and its pattern goes into values in the same order as the ? marks. For
        /// example "raw, apple" with wholewords true gives two clauses and the values \braw\b and
        /// \bapple\b; with wholewords false the trailing \b is left off, so "app" also matches
        /// "apple".
        /// </summary>
        StringBuilder makewhere(string term, bool wholewords, List<string> values)
        {
            StringBuilder where = null;
            // Commas, semicolons and spaces all separate keys, and empty pieces from repeated
            // separators are dropped, so "a,,b" gives two keys.
            string[] keys = term.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string key in keys) {
                if (where == null) where = new StringBuilder();
                else where.Append("AND ");
                where.Append("Long_Desc REGEXP ?");
                // Regex.Escape keeps characters such as a dot or parenthesis in a key literal, and
                // the leading \b anchors each key to the start of a word.
                values.Add(String.Format("\\b{0}{1}", Regex.Escape(key), wholewords ? "\\b" : ""));
                where.AppendLine();
            }
            // A term with no keys matches no food
            if (where == null) where = new StringBuilder("0").AppendLine();
            // With IncludeManufactured off, foods that have any manufacturer name are left out;
            // the clause starts on a new line after either branch above.
            if (!Config.Get(Config.Entry.IncludeManufactured))
                where.AppendLine("AND ManufacName IS NULL");
            return where;
        }
        /// <summary>
        /// Searches the Database for Food Groups. 
        /// </summary>
        /// <param name="term">The term to search for</param>
        /// <param name="wholewords">true to search for whole words only</param>
        /// <returns>An Array of search results</returns>
        internal FoodGroupResult[] SearchGroups(string term, bool wholewords)
        {
            List<FoodGroupResult> list = new List<FoodGroupResult>();
            // Running total of the per-group counts, used for the All Foods entry.
            int count = 0;
            // The WHERE clause is completed by makewhere
            StringBuilder sql = new StringBuilder(
                "SELECT COUNT(*) AS count, FdGrp_Desc, FdGrp_Cd\r\n" +
                "                                    FROM FOOD_DES LEFT JOIN FD_GROUP USING (FdGrp_Cd)\r\n" +
                "                                    WHERE ");

            List<string> values = new List<string>();
            // makewhere fills values in clause order, and they are bound below in that same order.
            sql.Append(makewhere(term, wholewords, values));
            
            // One row per food group with the number of matching foods in it; because of the LEFT
            // JOIN, a food whose group code has no FD_GROUP row still counts, under a null
            // description.
            sql.Append("GROUP BY FdGrp_Cd\r\n" +
                                   "ORDER BY FdGrp_Desc ASC\r\n" +
                                   "                                   ");
            using (SQLiteCommand com = new SQLiteCommand(connection))
            {
                // Parameters are unnamed, so each ? mark takes the next parameter in the order
                // they are added.
                foreach (string value in values)
                {
                    SQLiteParameter parm = new SQLiteParameter();
                    com.Parameters.Add(parm);
                    parm.Value = value;
                }
                com.CommandText = sql.ToString();
                using (SQLiteDataReader reader = com.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Three columns in SELECT order: count, description, code.
                            object[] data = new object[3];
                            reader.GetValues(data);
                            FoodGroupResult results = new FoodGroupResult(data);
                            list.Add(results);
                            // Qty of each group is summed; for example, groups with 3 and 5
                            // matches give All Foods a count of 8.
                            count += results.Qty;
                        }
                        // The All Foods entry has a null code and goes first, and SearchFood
                        // treats a null code as no group filter. It is added only when some group
                        // matched, so a search with no match returns an empty array.
                        list.Insert(0, new FoodGroupResult(count, "All Foods", null));
                    }
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Search Food based on search term and Food Group
        /// </summary>
        /// <param name="term">The term to search for</param>
        /// <param name="group">The Food Group to search in or null if all Groups</param>
        /// <param name="wholewords">true to search for whole words only</param>
        /// <returns>An Array of search results</returns>
        internal FoodResult[] SearchFood(string term, FoodGroupResult group, bool wholewords)
        {
            // The columns are description, food number and manufacturer, and each row is passed to
            // FoodResult in that order.
            string sql = "SELECT Long_Desc, NDB_No, ManufacName\r\n" +
                              "            FROM FOOD_DES \r\n" +
                              "            WHERE ";
            string order = "ORDER BY Long_Desc ASC";
 
            StringBuilder query = new StringBuilder(sql);
            List<string> values = new List<string>();
            query.Append(makewhere(term, wholewords, values));
 
            // The group test follows the keyword clauses, so its parameter must be added after all
            // keyword values, as below; a null group, or a group with a null code such as All
            // Foods, searches every group.
            if (group != null && group.Code != null) query.AppendLine("AND FdGrp_Cd = ?");
            query.AppendLine(order);
            List<FoodResult> lst = new List<FoodResult>();
            using (SQLiteCommand com = new SQLiteCommand(connection))
            {
                foreach (string value in values)
                {
                    SQLiteParameter termParm = new SQLiteParameter();
                    com.Parameters.Add(termParm);
                    termParm.Value = value;
                }
                if (group != null && group.Code != null)
                {
                    SQLiteParameter parm = new SQLiteParameter();
                    com.Parameters.Add(parm);
                    parm.Value = group.Code;
                }
                com.CommandText = query.ToString();
                using (SQLiteDataReader reader = com.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            object[] data = new object[reader.FieldCount];
                            reader.GetValues(data);
                            FoodResult food = new FoodResult(data);
                           
                            lst.Add(food);
                        }
                    }

                }
            }
            return lst.ToArray();
        }
        /// <summary>
        /// Returns the nutrients recorded for the food whose code is Food.Code, in SR_Order order,
        /// leaving out those listed in HIDE and those whose Config setting, chosen by Include, is
        /// off.
        /// </summary>
        internal NutrientResult[] GetNutrients(FoodResult Food)
        {
            // A nutrient with a HIDE row gets a non-null HIDE.Nutr_No and is dropped by the IS
            // NULL test, so the sixth column is null in every returned row.
            string command = "SELECT NUTR_DEF.Nutr_No, NutrDesc, Units, Num_Dec, Nutr_Val, HIDE.Nutr_No\r\n" +
                            "                FROM NUTR_DEF\r\n" +
                            "                    LEFT JOIN NUT_DATA USING(Nutr_No)\r\n" +
                            "                    LEFT JOIN HIDE USING(Nutr_No)\r\n" +
                            "                WHERE NDB_No = ?\r\n" +
                            "                    AND HIDE.Nutr_No IS NULL\r\n" +
                            "                ORDER BY SR_Order ASC";


            List<NutrientResult> results = new List<NutrientResult>();
            using (SQLiteCommand com = new SQLiteCommand(connection))
            {
                SQLiteParameter parm = new SQLiteParameter();
                com.Parameters.Add(parm);
                parm.Value = Food.Code;
                com.CommandText = command;
                using (SQLiteDataReader reader = com.ExecuteReader())
                {
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            object[] data = new object[reader.FieldCount];
                            reader.GetValues(data);
                            NutrientResult nutrient = new NutrientResult(data);
                            // Include picks the setting for this nutrient's code; for example, 203
                            // reads Protein, and any code not in the switch reads Other, so
                            // turning Other off drops every unnamed nutrient.
                            if (Config.Get(Include(nutrient.Code)))
                                results.Add(nutrient);
                        }
                }
            }
            return results.ToArray();
        }
        /// <summary>
        /// The setting that says whether a nutrient is shown; Other covers every nutrient not named
        /// </summary>
        static Config.Entry Include(int code)
        {
            switch (code)
            {
                case 255: return Config.Entry.Water;
                case 203: return Config.Entry.Protein;
                case 205: return Config.Entry.Carbohydrate;
                case 291: return Config.Entry.Fibre;
                case 204: return Config.Entry.Fat;
                case 269: return Config.Entry.SugarsTotal;
                case 221: return Config.Entry.Alcohol;
                case 268: return Config.Entry.Joules;
                case 208: return Config.Entry.Calories;
                default: return Config.Entry.Other;
            }
        }
        public void Dispose()
        {
            // Dispose only closes the connection, so a Database in a using block releases it on
            // exit.
            Close();
        }
        /// <summary>
        /// Returns the food's measures, starting with a 100 gram entry and followed by rows chosen
        /// by the American and Metric settings.
        /// </summary>
        internal Weight[] GetWeights(FoodResult Food)
        {
            string command;
            // With both settings, every METRIC and WEIGHT row is returned; with Metric only,
            // METRIC rows plus WEIGHT rows whose Converted is null; otherwise, including when
            // neither is set, WEIGHT rows only. UNION also drops rows that are identical in both
            // tables.
            if (Config.Get(Config.Entry.American) && Config.Get(Config.Entry.Metric))
                command = @"  SELECT NDB_No, Seq, Amount, Msre_Desc, Gm_Wgt
                                        FROM METRIC
                                    WHERE NDB_No = ?
                                    UNION
                                    SELECT NDB_No, Seq, Amount, Msre_Desc, Gm_Wgt
                                        FROM WEIGHT
                                    WHERE NDB_No = ?
                                    ORDER BY Seq ASC
                                    ";
            else if (Config.Get(Config.Entry.Metric))
                command = @"SELECT NDB_No, Seq, Amount, Msre_Desc, Gm_Wgt
                                        FROM METRIC
                                    WHERE NDB_No = ?
                                    UNION
                                    SELECT NDB_No, Seq, Amount, Msre_Desc, Gm_Wgt
                                        FROM WEIGHT
                                    WHERE NDB_No = ?
                                        AND Converted IS NULL
                                    ORDER BY Seq ASC
                                    ";
           
            else
                command = @"    SELECT NDB_No, Seq, Amount, Msre_Desc, Gm_Wgt
                                        FROM WEIGHT
                                    WHERE NDB_No = ?
                                        ORDER BY Seq ASC
                               ";
                      
            List<Weight> lst = new List<Weight>();
            // Added before the query rows, so index 0 is the 100 gram entry, with sequence 0 and a
            // gram weight of 1.
            lst.Add(new Weight(0, 0, 100, "grams (edible portion)", 1));
            using (SQLiteCommand com = new SQLiteCommand(connection))
            {
                SQLiteParameter parm = new SQLiteParameter();
                com.Parameters.Add(parm);
                // The same parameter object is added twice so both ? marks of the UNION queries
                // receive Food.Code; its Value is set after adding, and both positions share it.
                com.Parameters.Add(parm);
                parm.Value = Food.Code;
                com.CommandText = command;
                using (SQLiteDataReader reader = com.ExecuteReader())
                {
                    // Read returns false at once on an empty result, so no HasRows check is needed
                    // here.
                    while (reader.Read())
                    {
                        object[] data = new object[reader.FieldCount];
                        reader.GetValues(data);
                        Weight wt = new Weight(data);
                        lst.Add(wt);
                    }
                }
            }
            return lst.ToArray();
        }
        /// <summary>
        /// Reads the CONFIG row whose key is name followed by " Version" and converts its text to
        /// an int; it throws DatabaseException if no row matches, and Convert.ToInt32 throws
        /// FormatException if the text is not a number.
        /// </summary>
        int getVersion(string name) {
            // LIKE is case-insensitive for ASCII in SQLite, so the key "EvvaRo Version" matches
            // regardless of case.
            string cmd = "SELECT Data FROM CONFIG WHERE Key LIKE ?";
            
            using (SQLiteCommand com = new SQLiteCommand(connection))
            {
                SQLiteParameter parm = new SQLiteParameter();
                com.Parameters.Add(parm);
                parm.Value = name + " Version";
                com.CommandText = cmd;
                using (SQLiteDataReader reader = com.ExecuteReader())
                {
                    if (reader.HasRows)
                    {

                        reader.Read();
                        // If several keys match, only the first row read is used.
                        return Convert.ToInt32(reader.GetString(0));
                    }
                    else throw new DatabaseException("Can't Get Current Database Version");
                }
            }
        }
        /// <summary>
        /// Both versions come from CONFIG: Version from the EvvaRo Version key and USDAVersion from
        /// USDA Version.
        /// </summary>
        public int Version {
            get { return getVersion("EvvaRo"); }
        }
        public int USDAVersion
        {
            get { return getVersion("USDA"); }
        }

        /// <summary>
        /// Lists nutrients with SR_Order above 1500, except the one tagged ALC, whether hidden or
        /// not. The value column is fixed at 0, and the sixth column holds the HIDE row's number,
        /// which is non-null for hidden nutrients.
        /// </summary>
        public NutrientResult[] Hidden
        {
            get
            {
                //Alcohol is a special case handled by settings
                string command = "SELECT NUTR_DEF.Nutr_No, NutrDesc, Units, Num_Dec, 0, HIDE.Nutr_No\r\n" +
                                "                FROM NUTR_DEF\r\n" +
                                "                    LEFT JOIN HIDE USING(Nutr_No)\r\n" +
                                "                WHERE SR_Order > 1500\r\n" +
                                "                    AND Tagname NOT LIKE 'ALC'\r\n" +
                                "                ORDER BY SR_Order ASC";


                List<NutrientResult> results = new List<NutrientResult>();
                using (SQLiteCommand com = new SQLiteCommand(connection))
                {

                    com.CommandText = command;
                    using (SQLiteDataReader reader = com.ExecuteReader())
                    {
                        if (reader.HasRows)
                            while (reader.Read())
                            {
                                object[] data = new object[reader.FieldCount];
                                reader.GetValues(data);
                                NutrientResult nutrient = new NutrientResult(data);
                                results.Add(nutrient);
                            }
                    }
                }
                return results.ToArray();
            }
           
        }
        /// <summary>
        /// Hides a nutrient, or shows it again, by its row in HIDE
        /// </summary>
        internal void Hide(int code, bool hide)
        {
            using (SQLiteCommand com = new SQLiteCommand(connection))
            {
                SQLiteParameter parm = new SQLiteParameter();
                com.Parameters.Add(parm);
                parm.Value = code;
                // INSERT OR IGNORE skips the insert instead of failing when it would break a
                // constraint on HIDE. DELETE removes every row with this number and does nothing
                // if there is none. GetNutrients reads these rows to leave nutrients out.
                com.CommandText = hide ? "INSERT OR IGNORE INTO HIDE (Nutr_No) VALUES (?)"
                                       : "DELETE FROM HIDE WHERE Nutr_No = ?";
                com.ExecuteNonQuery();
            }
        }
    }
}
