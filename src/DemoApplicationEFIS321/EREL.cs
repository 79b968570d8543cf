using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Net;

namespace DemoApplicationEFIS321
{
    public class ParamObjs
    {
        public ParamObjs() { }
        public ParamObjs(Form1 _form, TcpClient _tcpc)
        {
            form = _form;
            tcpc = _tcpc;
        }
        public Form1 form;
        public TcpClient tcpc;  
    }


    internal class EREL
    {
        private int _hndl;      // Хэндл устройства

        private Socket socket;

        private int hndl { get { return _hndl; } set { _hndl = value; } } // Хэндл устройства
       
        /// <summary>
        /// Загрузка не инициализированного устройства (третье устройство  - ERM12)
        /// </summary>
        [DllImport("erel11xc.dll")]
        public static extern int erelOpenDevice(int typedevice, byte[] addr, int port);
        /// <summary>
        /// закрытие хэндла
        /// </summary>
        /// <param name="handle">хэндл</param>
        /// <returns>код ошибки</returns>
        [DllImport("erel11xc.dll")]
        public static extern int erelCloseDevice(int handle);
        /// <summary>
        /// установить таймаут
        /// </summary>
        [DllImport("erel11xc.dll")]
        public static extern void erelSetOpenTimeout(int timeout);
        /// <summary>
        /// включить реле
        /// </summary>
        /// <param name="handle">хэндл</param>
        /// <param name="nRelay">реле</param>
        /// <returns>код ошибки</returns>
        [DllImport("erel11xc.dll")]
        public static extern int erelRelayOn(int handle, byte nRelay);
        /// <summary>
        /// выключить реле
        /// </summary>
        /// <param name="handle">хэндл</param>
        /// <param name="nRelay">реле</param>
        /// <returns>код ошибки</returns>
        [DllImport("erel11xc.dll")]
        public static extern int erelRelayOff(int handle, byte nRelay);
        /// <summary>
        /// включить реле на определённое время
        /// </summary>
        /// <param name="handle">хэндл</param>
        /// <param name="nRelay">реле</param>
        /// <param name="nTime">таймер</param>
        /// <returns>код ошибки</returns>
        [DllImport("erel11xc.dll")]
        public static extern int erelRelayOnTimer(int handle, byte nRelay, byte nTime);

        /// <summary>
        /// Инициализация класса
        /// </summary>
        public EREL()
        {
            _hndl = -1;
        }
        /// <summary>
        /// Загрузка не инициализированного устройства (третье устройство  - ERM12) от уже известного ip адреса
        /// </summary>
        /// <param name="addr">ip адрес устройства</param>
        /// <param name="port">порт</param>
        /// <returns>хэндл</returns>
        public int OpenDeviceEREL(string addr, int port)
        {
            byte[] address = new byte[32];
            ASCIIEncoding ascii = new ASCIIEncoding();
            ascii.GetBytes(addr).CopyTo(address, 0);

            hndl = erelOpenDevice(112, address, port);
            return hndl;
        }
        /// <summary>
        /// Загрузка не инициализированного устройства (третье устройство  - ERM12) от не опознанного ip адреса
        /// </summary>
        /// <param name="addr">ip адрес устройства</param>
        /// <param name="port">порт</param>
        /// <returns>хэндл</returns>
        public int OpenDeviceEREL(byte[] addr, int port)
        {
            hndl = erelOpenDevice(112, addr, port);
            return hndl;
        }
        /// <summary>
        /// Закрытие устройства
        /// </summary>
        public int CloseDevice()
        {
            if (hndl >= 0) erelCloseDevice(hndl);
            return hndl;
        }
        /// <summary>
        /// Установка задежки  при необходимости
        /// </summary>
        /// <param name="timeout">задержка мСек*</param>
        public void SetOpenTimeout(int timeout)
        {
            erelSetOpenTimeout(timeout);
        }
        /// <summary>
        /// Включить реле на определённый промежуток времени
        /// </summary>
        /// <param name="nRelay">номер реле</param>
        /// <param name="nTime">время</param>
        public int RelayOnTimer(byte nRelay, byte nTime)
        {
            return erelRelayOnTimer(hndl, nRelay, nTime);
        }
        /// <summary>
        /// Включить реле
        /// </summary>
        /// <param name="nRelay">номер реле</param>
        public int RelayOn(byte nRelay)
        {
            return erelRelayOn(hndl, nRelay);
        }
        /// <summary>
        /// Выключить реле
        /// </summary>
        /// <param name="nRelay">номер реле</param>
        public int RelayOff(byte nRelay)
        {
            return erelRelayOff(hndl, nRelay);
        }
        // Управление оборудованием через TCP - CS
        public Socket CS_OpenDevice(byte[] addr, int port)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress ipAdress;
            string str = System.Text.Encoding.ASCII.GetString(addr);

            int index = str.IndexOf('\0');
            if (index != -1)
            {
                ipAdress = IPAddress.Parse(str.Remove(index));
            }
            else
            {
                ipAdress = IPAddress.Parse(str);
            }

            try { socket.Connect(ipAdress, port); }
            catch { socket.Close(); throw; }
            if (socket.Connected)
                return socket;
            else return null;
        }
        public void CS_CloseDevice()
        {
            if(socket != null)
            {
                socket.Close();
            }
        }
        public int CS_RelayOnTimer(byte nRelay, byte nTime)
        {
            byte[] Buff = new byte[3];
            Buff[0] = 0x45;
            Buff[1] = nRelay;
            Buff[2] = nTime;
            if (socket.Connected)
            {
                socket.Send(Buff);
                socket.Receive(Buff);
            }
            return 0;
        }
    }
}
