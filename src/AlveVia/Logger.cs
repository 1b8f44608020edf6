using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace AlveVia
{
    /// <summary>
    /// Process-wide singleton that appends leveled lines to one log file per day under a relative
    /// "logs\" directory. Every write opens and closes the file, so nothing stays locked between
    /// calls.
    /// </summary>
    class Logger
    {
        private Utility util;

        /// <summary>
        /// Messages whose level number is greater than this are dropped. The default of 2 keeps
        /// only fatal errors and errors, and 5 lets everything through.
        /// </summary>
        public int LogLevel
        {
            get { return logLevel; }
            set { logLevel = value; }
        }

        private int logLevel = 2;
        private string logDirectory = "logs\\";
        private static Logger _instance = null;
        private static object obj = new object();

        private Logger()
        {
            this.util = new Utility();
        }

        /// <summary>
        /// Double-checked creation. The outer null test skips the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from building two
        /// loggers.
        /// </summary>
        public static Logger getInstance()
        {

            if (_instance == null)
            {
                lock (obj)
                {
                    if (_instance == null)
                    {
                        _instance = new Logger();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Writes regardless of LogLevel and with no level tag. deviceId is not written, and the
        /// full call stack goes on the same line as the message.
        /// </summary>
        public void log(int deviceId, String title, String message)
        {
            lock (this)
            {
                StackTrace stackTrace = new StackTrace();
                // A null writer means the directory or file could not be opened, and the message
                // is silently lost.
                StreamWriter writer = getStreamWriter();
                if (writer == null)
                {
                    return;
                }
                writer.WriteLine("[" + DateTime.Now.ToString("yyyy.MM.dd HH:mm") + "] [" + title + "]  " + stackTrace.ToString() + " " + message);
                writer.Close();
            }
        }

        /// <summary>
        /// Levels run 1 = fatal to 5 = info, and any other number writes nothing. deviceId is
        /// accepted but never written to the line.
        /// </summary>
        private void logMessage(int level, Int32 deviceId, String cFName, String title, String message)
        {
            lock (this)
            {
                String logMessage;
                // The filter runs before anything is formatted, so suppressed levels cost only
                // this comparison.
                if (level > logLevel)
                {
                    return;
                }

                logMessage = "[" + DateTime.Now.ToString("yyyy.MM.dd HH:mm") + "] ";


                switch (level)
                {
                    case 1:
                        logMessage = logMessage + "[FATALERROR] ";
                        break;
                    case 2:
                        logMessage = logMessage + "[ERROR] ";
                        break;
                    case 3:
                        logMessage = logMessage + "[WARNING ]";
                        break;
                    case 4:
                        logMessage = logMessage + "[DEBUG] ";
                        break;
                    case 5:
                        logMessage = logMessage + "[INFO] ";
                        break;
                    default:
                        return;
                }

                logMessage = logMessage + "[" + cFName + "] ";
                logMessage = logMessage + "[" + title + "] ";
                logMessage = logMessage + "[" + message + "] ";
                // Any failure while writing is swallowed so that logging can never throw into the
                // caller. The file is only closed when WriteLine succeeds.
                StreamWriter writer = getStreamWriter();
                if (writer != null)
                {
                    try
                    {
                        writer.WriteLine(logMessage);
                        writer.Close();
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Bu hata ciddi boyutlardadır.
        /// Örneğin, Cihazdan veri okunmak istendiğinde, cihaz bulunamamış olabilir
        /// Cihazla iletişim koparılmış olabilir.
        /// Cihaza veri gönderilip, cihazda belirli süre işlem olmamış olabilir.
        /// Cihazdan alınan paketin içeriğinde bilgi eksikliği olabilir.
        /// Cihaz içerisinde çalışan programda hatalar oluşmuş olabilir.
        /// Cihazda gözükmüyor olabilir.
        /// 
        /// Bu hataların olması durumunda cihazla ilgili bölüm kitlenir
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public void FatalError(Int32 deviceId, String cFName, String title, String message)
        {
            logMessage(1, deviceId, cFName, title, message);
        }

        /// <summary>
        /// Bu Hatalar Cihazdan alınan Cevapla beraber Mesgaj Haline getirilen Hataya tekabül etmektedir.
        /// Bu hata yakalandığında kullanıcıya Hatası gözükür.
        /// Örneğin,Cihazın Yapmak İstediği Komutu Yapamadığı Gibi
        /// 
        /// </summary> 
        /// <param name="deviceId"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public void Error(Int32 deviceId, String cFName, String title, String message)
        {
            logMessage(2, deviceId, cFName, title, message);
        }
        /// <summary>
        /// Bu hata herhangi bir ciddiyet taşımaz.
        /// Örneğin Cihaza bilgi yollarken cihaz meşgul ise
        /// Bilgi okunacak fakat okunan bilgi cihaz işlediği için
        /// Okumayı istediğimiz bilgi olmayabilir, 
        /// Bu durumlarda warning verilebilir.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public void Warning(Int32 deviceId, String cFName, String title, String message)
        {
            logMessage(3, deviceId, cFName, title, message);
        }

        /// <summary>
        /// Bu loglar Yalnızca Ayrıntılı Sorgulamak İçin Kullanılır.İşlem Hatası Meydana Getirmez . 
        /// Level-3 verdiği Hataları Detaylı Göstermek İçin Kullanılır.
        /// Örneğin Ana Program İçerisindeki Tüm Akışı Detaylı görmek için
        /// Örneğin Parsgecis sabitlerinde tüm çevrim sınır değerlerini görmek için
        ///  Bu durumda log level 4 olan logLar görülmektedir
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public void Debug(Int32 deviceId, String cFName, String title, String message)
        {
            logMessage(4, deviceId, cFName, title, message);
        }

        /// <summary>
        /// Bu durumda log level 5 olan logLar görülmektedir
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public void Info(Int32 deviceId, String cFName, String title, String message)
        {
            logMessage(5, deviceId, cFName, title, message);
        }

        /// <summary>
        /// The file name comes from the current date, for example "logs\2024.03.07.log", so logging
        /// rolls to a new file at midnight. It returns null on any IO failure, and the caller must
        /// close the writer it gets.
        /// </summary>
        private StreamWriter getStreamWriter()
        {
            lock (this)
            {
                StreamWriter writer = null;
                // The path is relative, so it resolves against the process working directory, not
                // the executable folder.
                String logFilePath = logDirectory + DateTime.Now.ToString("yyyy.MM.dd") + ".log";
                try
                {
                    if (!Directory.Exists(logDirectory))
                    {
                        Directory.CreateDirectory(logDirectory);
                    }

                    if (!File.Exists(logFilePath))
                    {
                        writer = File.CreateText(logFilePath);
                    }
                    else
                    {
                        writer = File.AppendText(logFilePath);
                    }
                }
                catch
                {
                    writer = null;
                }
                return writer;
            }
        }
    }
}
