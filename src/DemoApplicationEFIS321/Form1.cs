using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace DemoApplicationEFIS321
{
    public partial class Form1 : Form
    {
        public BioUPIC bioupi;                          // ядро сравнения отпечатков
        public TempData[] tempdata = new TempData[0];   // шаблоны пользователей
        public int num_tempdata;
        public UserData[] userdata = new UserData[0];   // данные пользователей
        public int num_userdata;
        public ConRef[] conref = new ConRef[0];         // двери: сканер -> реле
        public int num_conref;

        public Form1()
        {
            InitializeComponent();
            bioupi = new BioUPIC(Typeofimages.MBF);
            comboBox1.SelectedIndex = 0;
        }
        /// <summary>
        /// запуск сервера сканеров: подключения принимаются по очереди в фоновом потоке
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            TcpListener listener = new TcpListener(IPAddress.Any, int.Parse(textBox1.Text));
            listener.Start();
            bool efis121 = comboBox1.Text == "EFIS121";
            Thread thread = new Thread(() => Accept(listener, efis121));
            thread.IsBackground = true;
            thread.Start();
        }
        private void Accept(TcpListener listener, bool efis121)
        {
            while (true)
            {
                TcpClient tcpc = listener.AcceptTcpClient();
                try
                {
                    if (efis121) new DemoApplicationEFIS121.Client(new ParamObjs(this, tcpc));
                    else new Client(new ParamObjs(this, tcpc));
                }
                catch (Exception ex)
                {
                    textBox5.Text = ex.Message;
                    tcpc.Close();
                }
            }
        }
        /// <summary>
        /// регистрация пользователя: изображение со сканера EFIS321 по адресу, шаблон в память
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            EFIS efis = new EFIS(321);
            if (efis.OpenDeviceEFIS321(textBox6.Text, int.Parse(textBox7.Text)) < 0)
            {
                textBox5.Text = "Scanner " + textBox6.Text + ":" + textBox7.Text + " not opened";
                return;
            }
            efis.GetImage();
            efis.CloseDevice();
            efis.Show(pictureBox1);

            byte[] temp = new byte[2048];
            short status = 0;
            bioupi.CS_CreateTemplate(efis.img.GetPtr(), efis.img.GetWidth(), efis.img.GetHeight(), temp, ref status);
            int id = int.Parse(textBox2.Text);
            Array.Resize(ref tempdata, num_tempdata + 1);
            tempdata[num_tempdata++] = new TempData(temp, (byte)status, id);
            Array.Resize(ref userdata, num_userdata + 1);
            userdata[num_userdata++] = new UserData(Ascii(textBox3.Text, 32), Ascii(textBox4.Text, 32), id);
            listBox1.Items.Add(id + "  " + textBox3.Text + " " + textBox4.Text);
        }
        /// <summary>
        /// добавление двери: сканер -> реле, контакт, задержка
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ConRef door = new ConRef();
            door.ipscn = Ascii(textBox8.Text, 17);
            door.iprel = Ascii(textBox9.Text, 17);
            door.prrel = ushort.Parse(textBox10.Text);
            door.relcontact = (byte)numericUpDown1.Value;
            door.delay = (byte)numericUpDown2.Value;
            Array.Resize(ref conref, num_conref + 1);
            conref[num_conref++] = door;
            listBox2.Items.Add(textBox8.Text + " -> " + textBox9.Text + ":" + door.prrel + "  contact " + door.relcontact + ", " + door.delay + " s");
        }
        private static byte[] Ascii(string text, int size)
        {
            byte[] buf = new byte[size];
            Encoding.ASCII.GetBytes(text, 0, Math.Min(text.Length, size - 1), buf, 0);
            return buf;
        }
    }
}
