/*
 * Handles one accepted connection from a type 321 scanner by sending raw commands on the socket
 * instead of using an SDK handle. Each loop pass pulls an image, checks it for a finger, shows it
 * and scores every stored template. A match reports the user, sets the LEDs, pulses the relays
 * mapped to the scanner's address and ends the loop. A miss lights red and tries again. The loop
 * also stops once no finger is detected, and the connection is then closed. UserData, TempData and
 * ConRef hold user, template and relay-routing records, and each has a CopyTo that fills an
 * existing instance.
 */
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DemoApplicationEFIS321.Properties;
using System;
using System.Text;
namespace DemoApplicationEFIS321
{
    internal class Client
    {
        private ParamObjs objs;
        private EREL erel;
        public Client(ParamObjs _objs)
        {

            // For type 321, FPIMAGE allocates a 120000-byte, 256x300 buffer, which the
            // socket-based capture fills directly.
            EFIS efis = new EFIS(321);
            erel = new EREL();
            objs = new ParamObjs(_objs.form, _objs.tcpc);
            // Kept outside the loop so that after a match it still indexes the matched template.
            int idind=0;
            while (true)
            {
                // Fetches 75 blocks of 1024 bytes into img.imagebuf. It returns 1 only if the
                // histogram count exceeds the detection level of 5000; a closed connection
                // mid-block also returns 0 and ends the loop.
                if (efis.efisIsFingerPresent(objs.tcpc.Client) == 1)
                {
                    efis.Show(objs.form.pictureBox1);

                    objs.form.bioupi.CS_IdentifyInit(efis.img.GetPtr(), efis.img.GetWidth(), efis.img.GetHeight());
                    int num = 0;
                    for (idind = 0; idind < objs.form.num_tempdata; idind++)
                    {
                        num = objs.form.bioupi.CS_IdentifyFind(objs.form.tempdata[idind].temp);
                        if (num >= 16) break;
                    }
                    // With no stored templates num stays 0, so the pass counts as a miss.
                    if (num >= 16)
                    {
                        string ipremout = objs.tcpc.Client.RemoteEndPoint.ToString();
                        objs.form.textBox5.Text = "Verified - " + num + "  ID user = " + objs.form.tempdata[idind].ID.ToString();
                        efis.LEDRedOFF(objs.tcpc.Client);
                        efis.LEDGreenTimer(objs.tcpc.Client, 2);
                        ControlErel(ipremout);
                        break;
                    }
                    // A miss does not break, so the next pass captures again while the finger
                    // stays on the sensor.
                    objs.form.textBox5.Text = "No verified";
                    efis.LEDGreenOFF(objs.tcpc.Client);
                    efis.LEDRedTimer(objs.tcpc.Client, 1);
                }
                else break;
            }
            objs.tcpc.Close();
        }
        /// <summary>
        /// Strips the port at the last colon, then sends a timed relay command to every ConRef
        /// whose scanner address matches; it returns 1 regardless.
        /// </summary>
        public int ControlErel(string addr)
        {
            byte[] remoteaddr = new byte[32];
            int colon = addr.LastIndexOf(':');

            ASCIIEncoding ascii = new ASCIIEncoding();
            ascii.GetBytes(addr).CopyTo(remoteaddr, 0);
            remoteaddr[colon] = 0;

            for (int i = 0; i < objs.form.num_conref; i++)
            {


                if (objs.form.conref[i].CompIPScan(remoteaddr))
                {
                    erel.CS_OpenDevice(objs.form.conref[i].iprel, objs.form.conref[i].prrel);
                    try { erel.CS_RelayOnTimer((byte)(1 << (objs.form.conref[i].relcontact - 1)), objs.form.conref[i].delay); }
                    finally { erel.CS_CloseDevice(); }
                }
            }
            return 1;
        }

    }
    /// <summary>
    /// CopyTo writes into the destination's existing name arrays, so they must be at least as long
    /// as this instance's.
    /// </summary>
    public class UserData
    {
        public int ID;
        public byte[] fname;
        public byte[] lname;
        public UserData()
        {
            fname = new byte[32];
            lname = new byte[32];
            ID = 0;
        }
        /// <summary>
        /// Stores the given arrays themselves, not copies.
        /// </summary>
        public UserData(byte[] _f, byte[] _l, int _id)
        {
            fname = _f;
            lname = _l;
            ID = _id;
        }
        public void CopyTo(UserData _dsc)
        {
            _dsc.ID = ID;
            fname.CopyTo(_dsc.fname, 0);
            lname.CopyTo(_dsc.lname, 0);
        }
    }
    /// <summary>
    /// temp is the buffer handed to CS_IdentifyFind; the default constructor sizes it at 2048
    /// bytes.
    /// </summary>
    public class TempData
    {
        public int ID;
        public byte flag;
        public byte[] temp;
        public TempData()
        {
            temp = new byte[2048];
            ID = 0;
        }
        public TempData(byte[] _t, byte _flag, int _id)
        {
            temp = _t;
            flag = _flag;
            ID = _id;
        }
        public void CopyTo(TempData _dsc)
        {
            _dsc.ID = ID;
            _dsc.flag = flag;
            temp.CopyTo(_dsc.temp, 0);
        }
    }
    /// <summary>
    /// Maps a scanner address (ipscn, zero-terminated ASCII) to a relay at iprel and port prrel.
    /// relcontact is the 1-based contact and delay is the time byte sent with the relay command.
    /// </summary>
    public class ConRef
    {
        public byte[] ipscn;
        public byte[] iprel;
        public ushort prrel;
        public byte delay;
        public byte relcontact;
        public ConRef()
        {
            ipscn = new byte[17];
            iprel = new byte[17];
            prrel = 0;
            delay = 0;
            relcontact = 0;
        }
        public void CopyTo(ConRef _dsc)
        {
            ipscn.CopyTo(_dsc.ipscn, 0);
            iprel.CopyTo(_dsc.iprel, 0);
            _dsc.prrel = prrel;
            _dsc.delay = delay;
            _dsc.relcontact = relcontact;
        }
        /// <summary>
        /// Compares up to 17 bytes and stops at the first zero in either buffer. The mismatch test
        /// runs first, so terminators must line up: "abc\0" against "abcd" fails at the fourth
        /// byte, so a prefix never matches. _addr needs at least 17 bytes.
        /// </summary>
        public bool CompIPScan(byte[] _addr)
        {
            int c = 0;
            for (int i = 0; i < 17; i++)
            {
                if (ipscn[i] != _addr[i])
                {
                    c = 1;
                    break;
                }
                if (ipscn[i] == 0)
                    break;
                if (_addr[i] == 0)
                    break;
            }
            if (c == 0) return true;
            else return false;
        }
    }
}
