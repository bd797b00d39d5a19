/*
 * Holds the column values of one ListView1 row for a scanned tag. Every value is kept as a string
 * except UnSeen, which is an int. Each property reads and writes its backing field directly, with
 * no checks or conversions. Callers therefore format numbers before setting them and parse them
 * after reading.
 */
namespace RWxL2106_demo_app
{
    /// <summary>
    /// ListView1的資料Buffer。
    /// </summary>
    public class LISTVIEW1_BUF
    {
        #region private區
        #region 宣告內部使用的變數
        private string number;

        private string epc;
        private string readCnt;
        private string readCntBar;
        private string rssiValue;
        private string rssiBarValue;
        private string comment;
        private string userMemory;
        private string tid;
        private string aPassword;
        private string kPassword;
        private string antenna;
        private string channel;
        /// <summary>
        /// The only non-string field, so a new buffer starts with UnSeen at 0 while every string
        /// property starts as null.
        /// </summary>
        private int unSeen;
        private string lastEvent;
        #endregion
        #endregion
        #region public區
        #region 外部使用的資料公開區
        /// <summary>
        /// No
        /// </summary>
        public string Number
        {
            get { return number; }
            set { number = value; }
        }
        /// <summary>
        /// EPC
        /// </summary>
        public string Epc
        {
            get { return epc; }
            set { epc = value; }
        }
        /// <summary>
        /// 成功掃描計數。
        /// 物件的單次成功掃描計數。
        /// </summary>
        public string ReadCnt
        {
            get { return readCnt; }
            set { readCnt = value; }
        }
        /// <summary>
        ///  成功掃描進度條顯示數據。
        /// ReadCnt的進度條數字。
        /// </summary>
        public string ReadCntBar
        {
            // Kept apart from ReadCnt: setting one never changes the other, so whoever updates the
            // count must also set this bar value.
            get { return readCntBar; }
            set { readCntBar = value; }
        }
        /// <summary>
        /// 訊號強度。
        /// </summary>
        public string rssi
        {
            // The lowercase property name maps to rssiValue, and the text set here comes back
            // unchanged from the getter.
            get { return rssiValue; }
            set { rssiValue = value; }
        }
        /// <summary>
        /// 訊號強度進度條顯示數據。
        /// rssi的進度條數字。
        /// </summary>
        public string rssiBar
        {
            // Like ReadCntBar, this is independent of rssi and has to be set alongside it to stay
            // consistent.
            get { return rssiBarValue; }
            set { rssiBarValue = value; }
        }
        /// <summary>
        /// 附註。
        /// 讓使用者可以協助物件分類。
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        /// <summary>
        /// User記憶體內容。
        /// </summary>
        public string UserMemory
        {
            get { return userMemory; }
            set { userMemory = value; }
        }
		/// <summary>
        /// TID記憶體內容。
        /// </summary>
        public string TID
        {
            get { return tid; }
            set { tid = value; }
        }
		/// <summary>
        /// Access Password記憶體內容。
        /// </summary>
        public string APassword
        {
            get { return aPassword; }
            set { aPassword = value; }
        }
		/// <summary>
        /// Kill Password記憶體內容。
        /// </summary>
        public string KPassword
        {
            get { return kPassword; }
            set { kPassword = value; }
        }
		/// <summary>
        /// Reader使用之天線。
        /// </summary>
        public string Antenna
        {
            get { return antenna; }
            set { antenna = value; }
        }
		/// <summary>
        /// Channel頻率。
        /// </summary>
        public string Channel
        {
            get { return channel; }
            set { channel = value; }
        }
		/// <summary>
        /// 標記每物的Scan狀態。
        /// </summary>
        public int UnSeen
        {
            // Any int is accepted, negatives included, since no range is checked here.
            get { return unSeen; }
            set { unSeen = value; }
        }
		/// <summary>
        /// 最後事件。
        /// </summary>
        public string LastEvent
        {
            // Returns whatever text was last assigned, or null if it was never set.
            get { return lastEvent; }
            set { lastEvent = value; }
        }
        #endregion
        #endregion
    }
}
