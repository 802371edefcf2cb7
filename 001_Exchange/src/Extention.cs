/*
 * Holds static helpers over System.Data rows and tables used for watchlist data. One joins chosen
 * column values of a row into a comma list. One keeps only rows whose Expire text parses as a
 * dd/MM/yyyy date and sorts them by that date and then Symbol. One moves a table's columns to
 * positions given either by "name,ordinal" entries or by a fixed 45-column layout, and one reads a
 * row's Last value as a double. None keeps state. The middle two catch every exception and log it,
 * the first logs missing columns, and the last lets a conversion error escape.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using Exchange;

namespace Exchange
{
    public static partial class Extention
    {
        #region [---------------- Get All Columns Value of DataTable by Column Name Array ----------------]

        /// <summary>
        /// Returns the values of the named columns of dr, in the order of refrenceArray, as one
        /// comma-separated string. For columns {"Symbol","Last"} holding ABC and 10.5 the result is
        /// "ABC,10.5".
        /// </summary>
        public static string GetViewListValueByColumnName(DataRow dr, string[] refrenceArray)
        {
            // Stays "" when the array is null or empty, so callers get an empty string rather than
            // null in that case.
            string valAll = "";
            if (refrenceArray != null && refrenceArray.Count() > 0)
            {
                for (int i = 0; i < refrenceArray.Length; i++)
                {
                    // A name missing from the row's table is logged with that name and skipped, so
                    // it leaves no empty slot in the result.
                    if (!dr.Table.Columns.Contains(refrenceArray[i]))
                    {
                        Extention.GenerateLog("exeption : columns not exixted :" + refrenceArray[i], "generate error");
                    }
                    else
                    {
                        // A DBNull value turns into "" here, so a null cell still adds a comma and
                        // shows as an empty slot between its neighbours.
                        valAll += dr[refrenceArray[i]].ToString() + ",";
                    }
                }

                if (!String.IsNullOrEmpty(valAll))
                {
                    // TrimEnd removes every trailing comma, not only the last one. Values ABC, ""
                    // and "" give "ABC,,," and come back as "ABC", so empty values at the end
                    // vanish while empty values in the middle keep their slots.
                    valAll = valAll.TrimEnd(',');
                }
            }
            return valAll;
        }

        #endregion

        #region [----- DataRow sorted has column Expire with null-----]
        /// <summary>
        /// Keeps only rows whose Expire text is a real date and returns them sorted by that date,
        /// then by Symbol. Status words in Expire, such as NoFeed or Closed, and empty values drop
        /// the row. The returned rows belong to new tables built here, not to the table of the
        /// input rows, so edits to them do not reach the source.
        /// </summary>
        public static DataRow[] GetDataRowHasExpireColumnArray(DataRow[] rows)
        {
            try
            {
                // CopyToDataTable builds a separate table, so the helper column added next never
                // touches the caller's table. An empty input array makes it throw; the catch logs
                // that, and the same empty array is returned.
                DataTable Dt = rows.CopyToDataTable();
                // NewExpire starts as DBNull in every row and is set only for parsable dates,
                // which lets the filter below pick those rows out.
                Dt.Columns.Add("NewExpire", typeof(DateTime));
                
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    // This is a substring test on one fixed string, not a match against a list. An
                    // empty Expire, "NA", "Closed" or even a fragment like "Feed" is found inside
                    // it, and the row is left without NewExpire.
                    if (!"RefreshPermitted,NoFeed,Closed,NA".Contains(Dt.Rows[i]["Expire"].ToString()))
                    {
                        // Only the part before the first space is parsed, so a value with a time
                        // after the date still works. The date must match dd/MM/yyyy exactly. Any
                        // other text throws, the catch logs it, and since rows has not yet been
                        // reassigned, the input rows come back unfiltered and unsorted.
                        Dt.Rows[i]["NewExpire"] = DateTime.ParseExact(Dt.Rows[i]["Expire"].ToString().Split(' ')[0], "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }                    
                }
                // Rows whose Expire was a status word or empty are dropped here because their
                // NewExpire stayed null.
                rows = Dt.Select("NewExpire is not null");
                // A second copy is needed to sort. Select with an empty filter and the sort "
                // NewExpire, Symbol" orders ascending by date and then by symbol. If no row
                // survived the filter, the copy throws, and the empty array from the line above is
                // what gets returned.
                rows = rows.CopyToDataTable().Select("", " NewExpire, Symbol");
                
            }
            catch (Exception ex)
            {
                // The log line joins the method name, the stack trace and the message, with "$"
                // between trace and message.
                Extention.GenerateLog("GetDataRowHasExpireColumnArray" + ex.StackTrace.ToString() + "$" + ex.Message.ToString());
            }
            // The returned rows carry the extra NewExpire column alongside the original ones.
            return rows;
        }
        #endregion

        #region [---------------- Data dump order wise bind in Datatable by WatchList Name ----------------]
        
        /// <summary>
        /// Moves columns of dt to new positions. With Header_Position, each entry is a key matched
        /// after lower-casing and a target ordinal, separated by a comma. Without it, a fixed order
        /// of 45 columns is applied. Any exception, such as a column missing from dt, is logged and
        /// leaves the columns moved so far where they are.
        /// </summary>
        public static void SetColumnsOrderFilldata(DataTable dt, String[] Header_Position)
        {
            try
            {
                if (Header_Position != null)
                {
                    Dictionary<string, int> dicHeader_Position = new Dictionary<string, int>();

                    for (int j = 0; j < Header_Position.Length; j++)
                    {
                        // arr[0] is the column key and arr[1] the target ordinal. An entry with no
                        // comma has no arr[1] and throws, which ends the loop through the catch.
                        string[] arr = Header_Position[j].Split(',');
                        // Each key is compared against a fixed list after lowering its case, and
                        // the keys keep their own spelling: "lskie" moves LastSize, "perchange"
                        // moves PercChange and "openint" moves OpenInterest. A key that matches
                        // none of the checks is ignored.
                        if (arr[0].ToLower() == "symbol")
                        {
                            // SetOrdinal shifts the columns in between, so entries are applied in
                            // array order and each sees the positions left by the one before. With
                            // columns A,B,C, moving C to 0 gives C,A,B; a later move of A to 2
                            // then gives C,B,A.
                            dt.Columns["Symbol"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "lskie")
                        {
                            dt.Columns["LastSize"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "last")
                        {
                            dt.Columns["Last"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "bidsize")
                        {
                            dt.Columns["BidSize"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "bid")
                        {
                            dt.Columns["Bid"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "ask")
                        {
                            dt.Columns["Ask"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "asksize")
                        {
                            dt.Columns["AskSize"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "high")
                        {
                            dt.Columns["High"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "low")
                        {
                            dt.Columns["Low"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "open")
                        {
                            dt.Columns["Open"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "netchange")
                        {
                            dt.Columns["NetChange"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "settlement")
                        {
                            dt.Columns["Settlement"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "volume")
                        {
                            dt.Columns["Volume"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "perchange")
                        {
                            dt.Columns["PercChange"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "openint")
                        {
                            dt.Columns["OpenInterest"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "prevsettlement")
                        {
                            dt.Columns["PrevSettlement"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "prevhigh")
                        {
                            dt.Columns["PrevHigh"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "prevlow")
                        {
                            dt.Columns["PrevLow"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "ltq")
                        {
                            dt.Columns["Ltq"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "trade")
                        {
                            dt.Columns["Trade"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "ltt")
                        {
                            dt.Columns["Ltt"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "tradetime")
                        {
                            dt.Columns["TradeTime"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "close")
                        {
                            dt.Columns["Close"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "commodity")
                        {
                            dt.Columns["Commodity"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "expire")
                        {
                            dt.Columns["Expire"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "strike")
                        {
                            dt.Columns["Strike"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "pdt")
                        {
                            dt.Columns["PDT"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "putcall")
                        {
                            dt.Columns["PutCall"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "pre.settlement")
                        {
                            dt.Columns["Pre.Settlement"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "pre.high")
                        {
                            dt.Columns["Pre.High"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "pre.low")
                        {
                            dt.Columns["Pre.Low"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "irr")
                        {
                            dt.Columns["Irr"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "settlementmethod")
                        {
                            dt.Columns["SettlementMethod"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "notes")
                        {
                            dt.Columns["Notes"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "open.interestchg")
                        {
                            dt.Columns["Open.InterestChg"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "volume(oi)")
                        {
                            dt.Columns["Volume(OI)"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "est.cash.menu")
                        {
                            dt.Columns["Est.Cash.Menu"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "est.carry")
                        {
                            dt.Columns["Est.Carry"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "est.fair.value")
                        {
                            // The key "est.fair.value" maps to a column name with a space,
                            // "Est.Fair Value", unlike its neighbours.
                            dt.Columns["Est.Fair Value"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "est.fair.value.chg")
                        {
                            dt.Columns["Est.Fair.ValueChg"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "basis")
                        {
                            dt.Columns["Basis"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "bidask.spread")
                        {
                            dt.Columns["Bid/Ask.Spread"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "exchrate")
                        {
                            dt.Columns["ExchRate"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "noof.days")
                        {
                            dt.Columns["Noof.Days"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                        if (arr[0].ToLower() == "exchange")
                        {
                            dt.Columns["Exchange"].SetOrdinal(Convert.ToInt32(arr[1]));
                        }
                    }
                }
                else
                {
                    // The fixed layout covers 45 columns, ordinals 0 to 44, and needs every one of
                    // them in dt. The first missing name makes the indexer return null, and the
                    // remaining moves are skipped through the catch.
                    dt.Columns["Symbol"].SetOrdinal(0);
                    dt.Columns["LastSize"].SetOrdinal(1);
                    dt.Columns["Last"].SetOrdinal(2);
                    dt.Columns["BidSize"].SetOrdinal(3);
                    dt.Columns["Bid"].SetOrdinal(4);
                    dt.Columns["Ask"].SetOrdinal(5);
                    dt.Columns["AskSize"].SetOrdinal(6);
                    dt.Columns["High"].SetOrdinal(7);
                    dt.Columns["Low"].SetOrdinal(8);
                    dt.Columns["Open"].SetOrdinal(9);
                    dt.Columns["NetChange"].SetOrdinal(10);
                    dt.Columns["Settlement"].SetOrdinal(11);
                    dt.Columns["Volume"].SetOrdinal(12);
                    dt.Columns["PercChange"].SetOrdinal(13);
                    dt.Columns["OpenInterest"].SetOrdinal(14);
                    dt.Columns["PrevSettlement"].SetOrdinal(15);
                    dt.Columns["PrevHigh"].SetOrdinal(16);
                    dt.Columns["PrevLow"].SetOrdinal(17);
                    dt.Columns["Ltq"].SetOrdinal(18);
                    dt.Columns["Trade"].SetOrdinal(19);
                    dt.Columns["Ltt"].SetOrdinal(20);
                    dt.Columns["TradeTime"].SetOrdinal(21);
                    dt.Columns["Close"].SetOrdinal(22);
                    dt.Columns["Commodity"].SetOrdinal(23);
                    dt.Columns["Expire"].SetOrdinal(24);
                    dt.Columns["Strike"].SetOrdinal(25);
                    dt.Columns["PDT"].SetOrdinal(26);
                    dt.Columns["PutCall"].SetOrdinal(27);
                    dt.Columns["Pre.Settlement"].SetOrdinal(28);
                    dt.Columns["Pre.High"].SetOrdinal(29);
                    dt.Columns["Pre.Low"].SetOrdinal(30);
                    dt.Columns["Irr"].SetOrdinal(31);
                    dt.Columns["SettlementMethod"].SetOrdinal(32);
                    dt.Columns["Notes"].SetOrdinal(33);
                    dt.Columns["Open.InterestChg"].SetOrdinal(34);
                    dt.Columns["Volume(OI)"].SetOrdinal(35);
                    dt.Columns["Est.Cash.Menu"].SetOrdinal(36);
                    dt.Columns["Est.Carry"].SetOrdinal(37);
                    dt.Columns["Est.Fair Value"].SetOrdinal(38);
                    dt.Columns["Est.Fair.ValueChg"].SetOrdinal(39);
                    dt.Columns["Basis"].SetOrdinal(40);
                    dt.Columns["Bid/Ask.Spread"].SetOrdinal(41);
                    dt.Columns["ExchRate"].SetOrdinal(42);
                    dt.Columns["Noof.Days"].SetOrdinal(43);
                    dt.Columns["Exchange"].SetOrdinal(44);
                }
            }
            catch (Exception ex)
            {
                Extention.GenerateLog(ex.ToString(), "Filldata");
            }
        }

        #endregion

        #region [---------------- Last Price Only Get Double From Watchlist and OI Break Multithread Sending Data ----------------]

        /// <summary>
        /// Returns the row's Last value as a double. It returns 0 when Last is missing, empty or
        /// zero, or is one of the status words NoFeed, RefreshPermitted or NotFound (compared
        /// ignoring case). A value of "12.5" gives 12.5.
        /// </summary>
        public static double LastPriceExtention(DataRow dr)
        {
            double price = 0;
            // The list names just Last. With it, settlement keeps its starting 0, and the result
            // is either Last or 0.
            string csvlist = "Last";
            string[] arr = csvlist.Split(',');
            double last = 0, settlement = 0, defaultValue = 0;

            for (int i = 0; i < arr.Length; i++)
            {
                if (dr.Table.Columns.Contains(arr[i]) && dr[arr[i]] != null && dr[arr[i]].ToString() != ""
                        && !String.Equals(dr[arr[i]].ToString(), "NoFeed", StringComparison.CurrentCultureIgnoreCase)
                        && !String.Equals(dr[arr[i]].ToString(), "RefreshPermitted", StringComparison.CurrentCultureIgnoreCase)
                        && !String.Equals(dr[arr[i]].ToString(), "NotFound", StringComparison.CurrentCultureIgnoreCase)
                        && Convert.ToDouble(dr[arr[i]].ToString()) != 0)
                {

                    defaultValue = Convert.ToDouble(dr[arr[i]].ToString());
                    if (arr[i]=="Last")
                    {
                        last = defaultValue;
                    }
                    else if(arr[i] == "Settlement")
                    {
                        settlement = defaultValue;
                    }
                }
            }

            // A nonzero Last wins; otherwise settlement, which this list leaves at 0, is returned.
            if (last != 0)
            {
                price = last;
            }
            else
            {
                price = settlement;
            }
            return price;
        }

        #endregion
    }
}
