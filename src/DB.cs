/*
 * Creates a SQLite store of inspection results and fills it with generated test rows. Each row
 * holds the overall result plus the same fields for the LH and RH sides. InitDB must run first: it
 * opens the database file, builds and registers the table, then creates the shared query helper.
 * Any failure is only logged, so Query stays null unless every step succeeds. InsertRandomRecords
 * writes through MyTable and throws if called while it is null.
 */
using System;
using System.Windows.Forms;
using LotusAPI;
using LotusAPI.Data;
using Abeo.Controls;

namespace WELDEFEN.App.FixedCamSealerInspection
{
    public static class DB
    {
        //===================================================================================================
        //Columns
        public const string COL_ID = "ID";
        public const string COL_DATE = "Date";
        public const string COL_MODEL = "Model";
        public const string COL_BODYNO = "BodyNo";
        public const string COL_SEQNO = "SeqNo";
        public const string COL_RESULT = "Result";
        public const string COL_NG_CNT = "NGCount";
        public const string COL_OK_CNT = "OKCount";
        public const string COL_MISS_CNT = "MissCount";
        public const string COL_COVERAGE = "Coverage";
        public const string COL_LH_RESULT = "LH_Result";
        public const string COL_LH_NG_CNT = "LH_NGCount";
        public const string COL_LH_OK_CNT = "LH_OKCount";
        public const string COL_LH_MISS_CNT = "LH_MissCount";
        public const string COL_LH_COVERAGE = "LH_Coverage";
        public const string COL_RH_RESULT = "RH_Result";
        public const string COL_RH_NG_CNT = "RH_NGCount";
        public const string COL_RH_OK_CNT = "RH_OKCount";
        public const string COL_RH_MISS_CNT = "RH_MissCount";
        public const string COL_RH_COVERAGE = "RH_Coverage";
        public const string COL_RESULT_DIR = "ResultDir";
        public const string TBL_NAME = "Results";

        /// <summary>
        /// Each InitDB call replaces this with a new instance.
        /// </summary>
        static Database _db = null;

        //Lists
        public static string[] DisplayedColumns = new string[]
        {
            COL_DATE,
            COL_MODEL,
            COL_BODYNO,
            COL_SEQNO,
            COL_RESULT,
            COL_OK_CNT,
            COL_NG_CNT,
            COL_MISS_CNT,
            COL_COVERAGE,
            COL_LH_RESULT,
            COL_LH_OK_CNT,
            COL_LH_NG_CNT,
            COL_LH_MISS_CNT,
            COL_LH_COVERAGE,
            COL_RH_RESULT,
            COL_RH_OK_CNT,
            COL_RH_NG_CNT,
            COL_RH_MISS_CNT,
            COL_RH_COVERAGE,
        };

        public static Table MyTable { get; internal set; } = null;
        public static CommonQuery Query { get; internal set; } = null;

        public static void InitDB()
        {
            try
            {
                // The file sits directly under the settings directory. A failed Connect throws
                // into the catch below, so it ends up as a log entry only.
                _db = new SqliteDatabase(Global.SettingDir + "/database.db");

                Logger.Info("Initializing database...");

                if (!_db.Connect())
                    throw new Exception("Failed to initialize database.");

                // The result columns are two-character fields, wide enough for the "OK" and "NG"
                // values written below. The coverage columns carry a three-decimal format string.
                MyTable = new Table(
                    TBL_NAME,
                    new Column[]
                    {
                        new IntColumn(COL_ID, 0, false),
                        new DatetimeColumn(COL_DATE, DateTime.Now, "yyyy-MM-dd HH:mm:ss"),
                        new TextColumn(COL_MODEL, "", true),
                        new TextColumn(COL_BODYNO, "", false),
                        new IntColumn(COL_SEQNO, 0),
                        new CharColumn(COL_RESULT, "", 2, true),
                        new IntColumn(COL_OK_CNT, 0),
                        new IntColumn(COL_NG_CNT, 0),
                        new IntColumn(COL_MISS_CNT, 0),
                        new FloatColumn(COL_COVERAGE, 0, "0.000"),
                        new CharColumn(COL_LH_RESULT, "", 2, true),
                        new IntColumn(COL_LH_OK_CNT, 0),
                        new IntColumn(COL_LH_NG_CNT, 0),
                        new IntColumn(COL_LH_MISS_CNT, 0),
                        new FloatColumn(COL_LH_COVERAGE, 0, "0.000"),
                        new CharColumn(COL_RH_RESULT, "", 2, true),
                        new IntColumn(COL_RH_OK_CNT, 0),
                        new IntColumn(COL_RH_NG_CNT, 0),
                        new IntColumn(COL_RH_MISS_CNT, 0),
                        new FloatColumn(COL_RH_COVERAGE, 0, "0.000"),
                        new TextColumn(COL_RESULT_DIR, "", false),
                    }
                    );

                // Query is built only after the table is registered, so it wraps the table this
                // database knows about.
                _db.AddTable(MyTable);

                Query = new CommonQuery(MyTable);
                // Tells the query helper which columns hold the timestamp and the pass or fail
                // value.
                Query.DateColumnName = DB.COL_DATE;
                Query.ResultColumnName = DB.COL_RESULT;

            }
            catch (Exception ex)
            {
                // Only the message is logged and the method returns normally, leaving any
                // properties not yet assigned null.
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Writes N rows dated within the last sec seconds. A negative sec makes rand.Next throw. N
        /// of zero or less writes nothing.
        /// </summary>
        public static void InsertRandomRecords(int N, int sec)
        {
            var now = DateTime.Now;
            var rand = new Random((int)now.Ticks);
            var models = new string[] { "IG", "DN8", "HI", "DH", "DH_P", "IK", "IK_P" };

            for (int i = 0; i < N; i++)
            {

                var newRow = MyTable.NewRow();
                // IDs run 0 to N-1, so repeated calls reuse the same IDs.
                newRow[COL_ID] = i;
                // With sec = 3600, each date falls up to 3599 seconds before the shared start
                // time.
                newRow[COL_DATE] = now.AddSeconds(-rand.Next(sec));
                newRow[COL_MODEL] = models[rand.Next(models.Length)];
                // Adding 0 to 25 to 65 gives an uppercase letter. rand.Next() can reach ten
                // digits, so "000000" only pads small values, e.g. 42 becomes "000042".
                newRow[COL_BODYNO] = string.Format("{0}{1}", (char)(rand.Next(26) + 65), rand.Next().ToString("000000"));
                newRow[COL_SEQNO] = rand.Next(N);
                // rand.Next(N) yields 0 to N-1. With N = 100, values 0 to 5 fail, about 6% NG.
                // With N = 1 the draw is always 0, so every row is NG.
                bool isOk = rand.Next(N) > 0.05 * N;
                newRow[COL_RESULT] = isOk ? "OK" : "NG";
                // Rows that pass get a coverage in (0.9, 1.0]. Rows that fail get 0.9 - x/5 for x
                // in [0, 1), which is (0.7, 0.9].
                newRow[COL_COVERAGE] = (float)(1.0 - (isOk ? rand.NextDouble() / 10.0 : (rand.NextDouble() / 5.0 + 0.1)));
                // NG rows get 1 to 10 NG and 1 to 5 missed. OK count takes the remainder, so the
                // three counts always sum to 100, e.g. 7 NG and 2 missed leave 91 OK.
                var ngc = isOk ? 0 : rand.Next(10) + 1;
                var miss = isOk ? 0 : rand.Next(5) + 1;
                newRow[COL_OK_CNT] = 100 - ngc - miss;
                newRow[COL_NG_CNT] = ngc;
                newRow[COL_MISS_CNT] = miss;

                // The sides are drawn independently of the overall result, so an overall OK row
                // can carry an NG side.
                bool isLhOk = rand.Next(N) > 0.05 * N;
                newRow[COL_LH_RESULT] = isLhOk ? "OK" : "NG";
                newRow[COL_LH_COVERAGE] = (float)(1.0 - (isLhOk ? rand.NextDouble() / 10.0 : (rand.NextDouble() / 5.0 + 0.1)));
                var lhNgc = isLhOk ? 0 : rand.Next(10) + 1;
                var lhMiss = isLhOk ? 0 : rand.Next(5) + 1;
                newRow[COL_LH_OK_CNT] = 100 - lhNgc - lhMiss;
                newRow[COL_LH_NG_CNT] = lhNgc;
                newRow[COL_LH_MISS_CNT] = lhMiss;

                bool isRhOk = rand.Next(N) > 0.05 * N;
                newRow[COL_RH_RESULT] = isRhOk ? "OK" : "NG";
                newRow[COL_RH_COVERAGE] = (float)(1.0 - (isRhOk ? rand.NextDouble() / 10.0 : (rand.NextDouble() / 5.0 + 0.1)));
                var rhNgc = isRhOk ? 0 : rand.Next(10) + 1;
                var rhMiss = isRhOk ? 0 : rand.Next(5) + 1;
                newRow[COL_RH_OK_CNT] = 100 - rhNgc - rhMiss;
                newRow[COL_RH_NG_CNT] = rhNgc;
                newRow[COL_RH_MISS_CNT] = rhMiss;

                // Every row gets the result directory from the current settings.
                newRow[COL_RESULT_DIR] = Global.Setting.ResultDir;

                // Rows are inserted one at a time, in loop order.
                MyTable.InsertRow(newRow);
            }
        }
    }
}
