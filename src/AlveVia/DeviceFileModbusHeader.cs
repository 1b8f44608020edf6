/*
 * Holds a file-transfer header as 16-bit register words. These are the date packed two fields per
 * word, a file type, a 32-bit start address and file size each split into high and low words, a
 * status word with busy, complete and error bits, and read counters. One constructor builds an
 * outgoing header from a DateTime. The other constructor and SetDeviceFileModbusHeader parse an
 * 11-word buffer in one fixed order, and GetDataArray emits the first seven words in that same
 * order.
 */
using System;

namespace AlveVia
{
    class DeviceFileModbusHeader
    {
        /// <summary>
        /// Each of these words packs two values, the first in the high byte and the second in the
        /// low byte.
        /// </summary>
        private ushort _yearMonth;
        private ushort _dayHour;
        private ushort _minuteSecond;

        private ushort _fileType;

        /// <summary>
        /// These are the high and low 16-bit halves of the 32-bit values, kept in step only through
        /// the StartAddress and FileSize setters.
        /// </summary>
        private ushort _startAddress_H;
        private ushort _startAddress_L;
        private int _startAddress;

        private ushort _processInfo;

        private ushort _fileSize_H;
        private ushort _fileSize_L;
        private int _fileSize;

        private ushort _readedWordNo;
        private ushort _readedByteNo;


        public ushort FileType
        {
            get { return _fileType; }
        }
        public int StartAddress
        {
            get { return _startAddress; }
            set
            {
                _startAddress = value;
                // Splits the address for sending: 0x00012345 gives high word 0x0001 and low word
                // 0x2345.
                _startAddress_H = (ushort)(_startAddress >> 16);
                _startAddress_L = (ushort)(_startAddress & 0xFFFF);
            }
        }
        public ushort ProcessInfo
        {
            get { return _processInfo; }
            set { _processInfo = value; }
        }
        public int FileSize
        {
            get { return _fileSize; }
            set
            {
                _fileSize = value;
                _fileSize_H = (ushort)(_fileSize >> 16);
                _fileSize_L = (ushort)(_fileSize & 0xFFFF);
            }
        }
        public ushort ReadedWordNo
        {
            get { return _readedWordNo; }
           set { _readedWordNo = value; }
        }
        public ushort ReadedByteNo
        {
            get { return _readedByteNo; }
            set { _readedByteNo = value; }
        }


        #region Constructor
        /// <summary>
        /// Sadece device a göndermek için kullanılacaktır. Ve yalnızca device a dosya göndermek için kullanılacaktır.
        /// Eğer device dan alıyorsak DeviceFileModbusHeader(int[] buffer)'ı kullanıyoruz.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="fileType"></param>
        public DeviceFileModbusHeader(DateTime dateTime, UInt16 fileType)
        {
            // Puts the two-digit year in the high byte and the month in the low byte, so year %
            // 100 of 24 and month 3 give (24 << 8) + 3 = 0x1803. Minutes and seconds are not
            // packed, so _minuteSecond stays 0.
            _yearMonth = (ushort)(dateTime.Year % 100);
            _yearMonth <<= 8;
            _yearMonth += (UInt16)dateTime.Month;
            _dayHour = (ushort)dateTime.Day;
            _dayHour <<= 8;
            _dayHour += (ushort)dateTime.Hour;

            _fileType = fileType;

            StartAddress = 0;
            // Only bit 0 of the status word is set, so Busy, MissionComplete and ErrorOccured all
            // start false.
            _processInfo = 1;
            FileSize = 0;
            _readedWordNo = 0;
            _readedByteNo = 0;
        }

        public DeviceFileModbusHeader(Int32[] buffer)
        {
            // The buffer must hold at least 11 words in the order read below, and a shorter one
            // fails on index access.
            if (buffer == null)
            {
                throw new Exception("Cihaz okunamadı.");
            }

            _yearMonth = (ushort)buffer[0];
            _dayHour = (ushort)buffer[1];
            _minuteSecond = (ushort)buffer[2];
            _fileType = (ushort)buffer[3];
            // Rebuilds the 32-bit address from high word 4 and low word 5, so 1 and 0x2345 give
            // 0x12345.
            Int32 startAddressH = buffer[4];
            startAddressH <<= 16;
            startAddressH += buffer[5];
            StartAddress = startAddressH;
            _processInfo = (ushort)buffer[6];
            Int32 fileSizeH = buffer[7];
            fileSizeH <<= 16;
            fileSizeH += buffer[8];
            FileSize = fileSizeH;
          
            _readedWordNo = (ushort)buffer[9];
            _readedByteNo = (ushort)buffer[10];
        }

        /// <summary>
        /// Repeats the buffer constructor's parsing to refresh an existing header in place.
        /// </summary>
        public void SetDeviceFileModbusHeader(Int32[] buffer)
        {
            if (buffer == null)
            {
                throw new Exception("Cihaz okunamadı.");
            }

            _yearMonth = (ushort)buffer[0];
            _dayHour = (ushort)buffer[1];
            _minuteSecond = (ushort)buffer[2];
            _fileType = (ushort)buffer[3];
            Int32 startAddressH = buffer[4];
            startAddressH <<= 16;
            startAddressH += buffer[5];
            StartAddress = startAddressH;
            _processInfo = (ushort)buffer[6];
            Int32 fileSizeH = buffer[7];
            fileSizeH <<= 16;
            fileSizeH += buffer[8];
            FileSize = fileSizeH;

            _readedWordNo = (ushort)buffer[9];
            _readedByteNo = (ushort)buffer[10];

        }

        #endregion

        /// <summary>
        /// Emits words 0–6 in buffer order, without the file size or read counters.
        /// </summary>
        public UInt16[] GetDataArray()
        {
            return new UInt16[] { _yearMonth, _dayHour, _minuteSecond, _fileType, _startAddress_H, _startAddress_L, _processInfo };
        }

        /// <summary>
        /// The status bits are 0x02 busy, 0x04 complete and 0x100 error, so a status of 0x0106
        /// makes all three true.
        /// </summary>
        public bool Busy()
        {
            return (_processInfo & 0x02) != 0;
        }
        public bool MissionComplete()
        {
            return (_processInfo & 0x04) != 0;
        }
        public bool ErrorOccured()
        {
            return (_processInfo & 0x100) != 0;
        }

        /// <summary>
        /// Matches on the date words, file type and start address only, ignoring status, size and
        /// counters. This is an overload, not an override of object.Equals, and a null argument
        /// throws.
        /// </summary>
        public Boolean Equals(DeviceFileModbusHeader value)
        {
            return this._yearMonth == value._yearMonth &&
                this._dayHour == value._dayHour &&
                this._minuteSecond == value._minuteSecond &&
                this.FileType == value.FileType &&
                this.StartAddress == value.StartAddress;
        }
    }
}
