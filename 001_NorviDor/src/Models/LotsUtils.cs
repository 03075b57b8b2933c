/*
 * Reads lookup tables over an already open OleDb connection into dictionaries. Shape, colour and
 * marking descriptions are keyed by int ID, and sig codes map to instruction text.
 * translateLotsSig then rewrites a space-separated instruction by replacing each token found in
 * the sig dictionary. None of these methods opens or closes the connection, so the caller owns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;

namespace NorviDor.Models
{
    public class LotsUtils
    {
        public static Dictionary<int, string> loadLotsDrugShape(OleDbConnection lotsconn)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            string sql = "select ShapeID, Shape from DescShape";
            OleDbCommand dbComm = lotsconn.CreateCommand();
            dbComm.CommandText = sql;
            OleDbDataReader dr = dbComm.ExecuteReader();
            while (dr.Read())
            {
                // A NULL ShapeID makes GetInt32 throw, and a row with a NULL Shape is skipped. A
                // repeated ShapeID makes Dictionary.Add throw and ends the load.
                int shapeID = dr.GetInt32(0);
                if (!dr.IsDBNull(1))
                {
                    String shape = dr.GetString(1);
                    result.Add(shapeID, shape);
                }
            }
            dr.Close();
            dr.Dispose();
            dbComm.Dispose();

            return result;
        }

        public static Dictionary<int, string> loadLotsDrugColour(OleDbConnection lotsconn)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            string sql = "select ColourID, Colour from DescColour";
            OleDbCommand dbComm = lotsconn.CreateCommand();
            dbComm.CommandText = sql;
            OleDbDataReader dr = dbComm.ExecuteReader();
            while (dr.Read())
            {
                // Same rules as the shape loader: rows with a NULL name are skipped, and a
                // repeated ColourID throws from Add.
                int colourID = dr.GetInt32(0);
                if (!dr.IsDBNull(1))
                {
                    String colour = dr.GetString(1);
                    result.Add(colourID, colour);
                }
            }
            dr.Close();
            dr.Dispose();
            dbComm.Dispose();

            return result;
        }

        public static Dictionary<int, string> loadLotsDrugMarking(OleDbConnection lotsconn)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            string sql = "select MarkingID, Marking from DescMarking";
            OleDbCommand dbComm = lotsconn.CreateCommand();
            dbComm.CommandText = sql;
            OleDbDataReader dr = dbComm.ExecuteReader();
            while (dr.Read())
            {
                // Same rules again: rows with a NULL marking text are dropped, and a repeated
                // MarkingID throws.
                int markingID = dr.GetInt32(0);
                if (!dr.IsDBNull(1))
                {
                    String marking = dr.GetString(1);
                    result.Add(markingID, marking);
                }
            }
            dr.Close();
            dr.Dispose();
            dbComm.Dispose();

            return result;
        }

        public static string translateLotsSig(Dictionary<string, string> sigs, string instruction)
        {
            StringBuilder sb = new StringBuilder();
            // Splitting on single spaces turns runs of spaces into empty tokens. Each empty token
            // is kept and followed by a space, and Trim removes spaces only at the two ends. A
            // null instruction throws here.
            string[] tokens = instruction.Split(' ');
            foreach (string lotsInst in tokens)
            {

                // Matching is exact and case-sensitive. If sigs maps A to one, then "A daily"
                // becomes "one daily", while "a daily" stays unchanged.
                if (sigs.ContainsKey(lotsInst))
                {
                    sb.Append(sigs[lotsInst]);
                }
                else
                {
                    sb.Append(lotsInst);
                }
                sb.Append(" ");
            }
            return sb.ToString().Trim();

        }


        public static Dictionary<string, string> loadLotsSigs(OleDbConnection fredconn)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string sql = "select sigcode, SigInstruction from Sig";
            OleDbCommand dbComm = fredconn.CreateCommand();
            dbComm.CommandText = sql;
            OleDbDataReader dr = dbComm.ExecuteReader();
            while (dr.Read())
            {
                // A row is used only when both code and text are present. Both are trimmed, so a
                // padded code still matches the space-free tokens in translateLotsSig.
                if (!dr.IsDBNull(0) && !dr.IsDBNull(1))
                {
                    string lotsCode = dr.GetString(0).Trim();
                    string inst = dr.GetString(1).Trim();
                    if (result.ContainsKey(lotsCode))
                    {
                        // A repeated code overwrites the earlier entry instead of throwing, so the
                        // last row read for a code wins.
                        result[lotsCode] = inst;
                    }
                    else
                    {
                        result.Add(lotsCode, inst);
                    }
                }
            }

            dr.Close();
            dr.Dispose();
            dbComm.Dispose();

            return result;
        }
    }
}
