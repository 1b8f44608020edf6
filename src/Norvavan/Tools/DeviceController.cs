/*
 * Keeps a copy of the static modbus.connectionStatus and raises ChangeStatus whenever a newly
 * copied value differs from the one held.
 */
using System;
using System.Windows.Forms;
using AlveVia;

namespace Norvavan.Tools
{
    internal class DeviceController
    {
        /// <summary>
        /// Starts at -1, so the first ConnectionController call with any other value raises the
        /// event.
        /// </summary>
        private int status = -1;
        private int waitTime = 100;

        public DeviceController() { }

        public event ChangeStatusEventHandler ChangeStatus;

        public int Status
        {
            get { return status; }
            set
            {
                // Only a change fires the event, and setting the same value again is silent. The
                // event is invoked without a null check, so a handler must be attached before the
                // value first changes.
                if (status != value)
                {
                    status = value;
                    ChangeStatus(this, new ChangeStatusEventArgs(value));
                }
            }
        }

        public int WaitTime
        {
            get { return waitTime; }
            set { waitTime = value; }
        }

        public void ConnectionController()
        {
            Status = modbus.connectionStatus;
        }
    }

    internal delegate void ChangeStatusEventHandler(object sender, ChangeStatusEventArgs e);

    internal class ChangeStatusEventArgs : EventArgs
    {
        private int status;

        public ChangeStatusEventArgs(int _status)
        {
            Status = _status;
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
