/*
 * Handles one accepted connection from a type 121 scanner through the scanner SDK. The socket is
 * wrapped in an EFIS handle. If a finger is reported, the code captures and shows the image, then
 * scores the stored templates against it. A match reports the user ID, lights green and pulses the
 * relays mapped to the scanner's address; otherwise red is lit. The constructor closes the TCP
 * client when it finishes.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DemoApplicationEFIS321;
namespace DemoApplicationEFIS121
{
    class Client
    {
        private ParamObjs objs;
        private EREL erel;
        public Client(ParamObjs _objs)
        {
            int i, dwTemplateStatus = 0;
            EFIS efis = new EFIS(121);
            erel = new EREL();
            objs = new ParamObjs(_objs.form, _objs.tcpc);
            // Besides opening the handle, this sizes img.imagebuf from the SDK's width and height,
            // so it must come before GetImageV2 and Show.
            efis.OpenDevicebySocket(objs.tcpc.Client);

            // Capture only runs when this returns 0; any other code goes straight to closing the
            // connection.
            if (efis.IsFingerPresentV2() == 0)
            {
                efis.GetImageV2();
                // GetImageV2 leaves the sensor without a restart, so StartupSensor follows it.
                efis.StartupSensor();
                efis.Show(objs.form.pictureBox1);
                // Loads the captured image; each IdentifyFind below then scores one template
                // against it, so this call must come first.
                objs.form.bioupi.CS_IdentifyInit(efis.img.GetPtr(), efis.img.GetWidth(), efis.img.GetHeight());

                // Stops at the first template scoring 16 or more, so i then indexes the matched
                // entry used for the user ID below.
                for (i = 0; i < objs.form.num_tempdata; i++)
                {
                    dwTemplateStatus = objs.form.bioupi.CS_IdentifyFind(objs.form.tempdata[i].temp);
                    if (dwTemplateStatus >= 16)
                        break;
                }

                // Only the last status checked decides; with no templates the status stays 0 and
                // the finger counts as unverified.
                if (dwTemplateStatus >= 16)
                {
                    String addr = objs.tcpc.Client.RemoteEndPoint.ToString();
                    objs.form.textBox5.Text = "Verified - " + dwTemplateStatus + "  ID user = " + objs.form.tempdata[i].ID.ToString();
                    efis.LEDRedOFF();
                    efis.LEDGreenTimer(2);
                    ControlErel(addr);
                }
                else
                {
                    objs.form.textBox5.Text = "No verified";
                    efis.LEDGreenOFF();
                    efis.LEDRedTimer(1);
                }
            }
            objs.tcpc.Close();
        }

        /// <summary>
        /// Triggers a timed relay command for every ConRef whose scanner address equals addr
        /// without its port, so several matches each fire. It returns 1 whatever happens.
        /// </summary>
        public int ControlErel(String addr)
        {
            byte[] ipclient = new byte[32];
            int colon = addr.LastIndexOf(':');
            ASCIIEncoding encoder = new ASCIIEncoding();
            encoder.GetBytes(addr).CopyTo(ipclient, 0);
            // The zero byte replaces the last colon, so only the host part of "address:port" is
            // compared; the rest of the 32-byte buffer is already zero.
            ipclient[colon] = 0;
            for (int i = 0; i < objs.form.num_conref; i++)
            {
                if (objs.form.conref[i].CompIPScan(ipclient) == true)
                {
                    // If the connection fails this throws out of the loop; after a successful
                    // open, the finally below closes the relay socket.
                    erel.CS_OpenDevice(objs.form.conref[i].iprel, objs.form.conref[i].prrel);
                    // relcontact counts from 1, so contact 3 gives mask 1 << 2 = 0x04.
                    try { erel.CS_RelayOnTimer((byte)(1 << (objs.form.conref[i].relcontact - 1)), objs.form.conref[i].delay); }
                    finally { erel.CS_CloseDevice(); }
                }
            }
            return 1;
        }
    }
}
