// STAND-IN: small replacement for the fiscal device maker's library, which is not served by any
// registry. It holds only the members that FMReaderRO's FormMain calls, written from those calls.
//
// Framing between this library and the device (or stubs/FiscalDevice, which plays one):
// - A command is its ASCII text followed by CR LF. Fields inside it are separated by ';'.
// - An answer is one frame: a lead byte, the answer text, then LF (the end byte). The lead byte is
//   ACK (0x06) for an answer and NAK (0x15) for a device error, whose text is "code;message".
// - A streamed answer (SendCommand(true, ...)) is a run of such frames; a frame whose text starts
//   with '@' ends the stream.
// - Archives and other raw data follow their answer frame directly; the library reads each frame
//   byte by byte, so those bytes stay on the port for the caller.
// - Over TCP, OpenPort sends "P;<password>" first; the device refuses a wrong password.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Tremol
{
    public enum FPLibError
    {
        /// <summary>
        /// No answer in time. Library errors are numbered above the device's own codes.
        /// </summary>
        Timeout = 258,
        CRC = 259,
    }

    public class FPException : Exception
    {
        public int ErrorCode { get; private set; }

        public FPException(FPLibError error) : base(error == FPLibError.Timeout ? "No answer from the fiscal device!" : "Error " + error + "!")
        {
            ErrorCode = (int)error;
        }

        public FPException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }

    public class FPStatus
    {
        public bool Fiscalized { get; set; }
    }

    /// <summary>
    /// A serial or TCP line to the device. It opens when FP.OpenPort is called.
    /// </summary>
    public class FPPort
    {
        SerialPort serial;
        TcpClient tcp;
        IPAddress address;
        int tcpPort;

        internal string Password { get; private set; }

        public FPPort(string portName, int baud)
        {
            serial = new SerialPort(portName, baud);
        }

        public FPPort(IPAddress address, int port, string password)
        {
            this.address = address;
            tcpPort = port;
            Password = password;
        }

        internal void Open()
        {
            if (serial != null)
            {
                serial.Open();
                serial.DiscardInBuffer();
            }
            else
            {
                tcp = new TcpClient();
                tcp.Connect(address, tcpPort);
            }
        }

        internal void Close()
        {
            if (serial != null) serial.Close();
            if (tcp != null) tcp.Close();
        }

        /// <summary>
        /// Milliseconds that a read waits for data.
        /// </summary>
        public int ReadTimeout
        {
            get { return serial != null ? serial.ReadTimeout : tcp.ReceiveTimeout; }
            set { if (serial != null) serial.ReadTimeout = value; else tcp.ReceiveTimeout = value; }
        }

        public int Available
        {
            get { return serial != null ? serial.BytesToRead : tcp.Available; }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            return serial != null ? serial.Read(buffer, offset, count) : tcp.GetStream().Read(buffer, offset, count);
        }

        /// <summary>
        /// Throws when nothing arrives within ReadTimeout or the line is closed.
        /// </summary>
        public int ReadByte()
        {
            int b = serial != null ? serial.ReadByte() : tcp.GetStream().ReadByte();
            if (b < 0) throw new FPException(FPLibError.Timeout);
            return b;
        }

        public void Write(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            if (serial != null) serial.Write(bytes, 0, bytes.Length);
            else tcp.GetStream().Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>
    /// The fiscal device behind an opened FPPort.
    /// </summary>
    public class FP : IDisposable
    {
        const byte NAK = 0x15;

        public string Country { get; set; }

        public FPPort port { get; private set; }

        /// <summary>
        /// The byte that ends the answer read by GSSendCommandGetString.
        /// </summary>
        public byte GSEndByte { get; set; }

        public FP()
        {
            GSEndByte = 0x0A;
        }

        /// <summary>
        /// Opens the port; answers are awaited for timeoutSeconds. Over TCP the device checks the
        /// password first.
        /// </summary>
        public void OpenPort(FPPort fpport, int timeoutSeconds)
        {
            port = fpport;
            port.Open();
            port.ReadTimeout = timeoutSeconds * 1000;
            try
            {
                if (port.Password != null) SendCommandGetArray("P;" + port.Password);
            }
            catch
            {
                ClosePort();
                throw;
            }
        }

        public void ClosePort()
        {
            if (port != null) port.Close();
        }

        public FPStatus GetStatus()
        {
            return new FPStatus() { Fiscalized = SendCommandGetArray("S")[0] == "1" };
        }

        public string GetFiscalNumber()
        {
            return SendCommandGetArray("F")[0];
        }

        public string GetFactoryNumber()
        {
            return SendCommandGetArray("N")[0];
        }

        /// <summary>
        /// Sends a command whose answer frames the caller reads with GetResponse.
        /// </summary>
        public void SendCommand(bool streamed, string command)
        {
            port.Write(command + "\r\n");
        }

        public string[] SendCommandGetArray(string command)
        {
            port.Write(command + "\r\n");
            var frame = GetResponse();
            return Encoding.ASCII.GetString(frame, 1, frame.Length - 1).Split(';');
        }

        /// <summary>
        /// Reads one answer frame, lead byte included, end byte left out.
        /// </summary>
        public byte[] GetResponse()
        {
            return ReadFrame(0x0A);
        }

        public string GSSendCommandGetString(string command)
        {
            port.Write(command + "\r\n");
            return Encoding.ASCII.GetString(ReadFrame(GSEndByte));
        }

        byte[] ReadFrame(byte endByte)
        {
            var frame = new List<byte>();
            int b;
            while (true)
            {
                try { b = port.ReadByte(); }
                catch { throw new FPException(FPLibError.Timeout); }
                if (b != endByte) frame.Add((byte)b);
                else if (frame.Count > 0) break;
            }
            if (frame[0] == NAK)
            {
                var error = Encoding.ASCII.GetString(frame.ToArray(), 1, frame.Count - 1).Split(new char[] { ';' }, 2);
                throw new FPException(int.Parse(error[0]), error.Length > 1 ? error[1] : "Device error " + error[0]);
            }
            return frame.ToArray();
        }

        public void Dispose()
        {
            try { ClosePort(); } catch { }
        }
    }
}
