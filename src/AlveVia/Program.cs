using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace AlveVia
{
    static class Program
    {
        /// <summary>
        /// Program içindeki thread sayısı için maximum sayı  
        /// </summary>
        public const int maximumNumberOfThread = 20;

        /// <summary>
        /// Shared mutable settings that any form can read or change, with no synchronization.
        /// </summary>
        public static int eachthread = 0;

        //GSM
        public static int _baudrate = 9600;
        //TCPIP
        public static String _ip = "127.0.0.1";
        public static Int32 _port = 1000;
        //Belirleyici
        //0==GSM
        //1==TCPIP
        public static String _ipSelection = "0";

        public static string mailAddr = null;
        public static decimal mailTimeRange = 15;
        public static bool isSend = false;
        public static bool isSendbyTime = false;
        public static string[] f = new string[7];

        public static int _deviceOrder = 1;

        public static int val = 0;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created, or WinForms throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }

    }
}
