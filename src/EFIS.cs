using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
public class EFIS
{
    public Thread ObjectThread; // рабочий обьект
    private int efis32x_detect_level = 5000; // уровень детектора определения наличия пальца

    [DllImport("efisc.dll")]
    /// <summary>
    /// Создание хэндла для работы с EFIS
    /// </summary>
    /// <param name="typescanner">тип сканера</param>
    /// <param name="addr">IP адрес сканера</param>
    /// <param name="port">порт сканера</param>
    /// <returns>хэндл</returns>
    public static extern int efisOpenDevice(int typescanner, byte[] addr, int port);
    [DllImport("efisc.dll")]
    /// <summary>
    /// Закрытие хэндла
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <returns>код возврата</returns>
    public static extern int efisCloseDevice(int handle);
    [DllImport("efisc.dll")]
    /// <summary>
    /// Определение наличия пальца
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <returns>код возврата</returns>
    public static extern int efisIsFingerPresent(int handle);
    [DllImport("efisc.dll")]
    /// <summary>
    /// Определение наличия пальца - V2 метод
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <returns>код возврата</returns>
    public static extern int efisIsFingerPresentV2(int handle);
    [DllImport("efisc.dll")]
    /// <summary>
    /// Получение изображения отпечатка пальца
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <param name="img">указатель на буфер изображения</param>
    /// <returns>код возврата</returns>
    public static extern int efisGetImage(int handle, byte[] img);
    [DllImport("efisc.dll")]
    /// <summary>
    /// включить постоянно зеленый над сканером
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <param name="flag">флаг</param>
    /// <returns>код возврата</returns>
    public static extern int efisLedON(int handle, byte flag);
    [DllImport("efisc.dll")]
    /// <summary>
    /// выключить постоянно зеленый над сканером
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <param name="flag">флаг</param>
    /// <returns>код возврата</returns>
    public static extern int efisLedOFF(int handle, byte flag);
    [DllImport("efisc.dll")]
    /// <summary>
    /// включить зеленый/красный над сканером с таймером
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <param name="flag">флаг</param>
    /// <param name="sec">таймер</param>
    /// <returns>код возврата</returns>
    public static extern int efisLedTimer(int handle, byte flag, byte sec);
    [DllImport("efisc.dll")]
    /// <summary>
    /// получить высоту изображения
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <returns>код возврата</returns>
    public static extern int efisGetHeght(int handle);
    [DllImport("efisc.dll")]
    /// <summary>
    /// получить ширину изображения
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <returns>код возврата</returns>
    public static extern int efisGetWidth(int handle); 
    [DllImport("efisc.dll")]
    /// <summary>
    /// Создание хэндла для работы с EFIS по уже принятому ethernet подключению
    /// </summary>
    /// <param name="typescanner">тип сканера</param>
    /// <param name="socket">дескриптор ethernet подключения</param>
    /// <returns>хэндл</returns>
    public static extern int efisOpenDevicebySocket(int typescanner, IntPtr socket);
    [DllImport("efisc.dll")]
    /// <summary>
    /// Получение изображения отпечатка пальца - V2 метод (без перезапуска датчика)
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <param name="img">указатель на буфер изображения</param>
    /// <returns>код возврата</returns>
    public static extern int efisGetImageV2(int handle, byte[] img);
    [DllImport("efisc.dll")]
    /// <summary>
    /// Перезапуск датчика после получения изображения
    /// </summary>
    /// <param name="handle">хэндл</param>
    /// <returns>код возврата</returns>
    public static extern int efisStartupSensor(int handle);
    
    private int hndl { get; set; }
    public FPIMAGE img;
    private int _type_of_scanner;
      /// <summary>
      /// создать обьект для работы
      /// </summary>
      /// <param name="type_of_scanner">тип сканера</param>
    public EFIS(int type_of_scanner)
    {
        _type_of_scanner = type_of_scanner;
        img = new FPIMAGE(_type_of_scanner);
    }
    #region Работа с оборудованием
    /// <summary>
    /// загрузка устройства
    /// </summary>
    /// <param name="addr">IP адрес сканера</param>
    /// <param name="port">порт сканера</param>
    /// <returns>хэндл</returns>
    public int OpenDeviceEFIS321(string addr, int port) //for 321(ET)
    {
        byte[] address = new byte[32];
        ASCIIEncoding ascii = new ASCIIEncoding();
        ascii.GetBytes(addr).CopyTo(address, 0);
        hndl = efisOpenDevice(_type_of_scanner, address, port);
        return hndl;
    }
    /// <summary>
    /// загрузка устройства по принятому ethernet подключению, размер изображения берётся из сдк
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    /// <returns>хэндл</returns>
    public int OpenDevicebySocket(Socket socket)
    {
        hndl = efisOpenDevicebySocket(_type_of_scanner, socket.Handle);
        img.Wimg = efisGetWidth(hndl);
        img.Himg = efisGetHeght(hndl);
        img.imagebuf = new byte[img.Wimg * img.Himg];
        return hndl;
    }
    /// <summary>
    /// проверить палец
    /// </summary>
    /// <returns>код возврата</returns>
    public int IsFingerPresent()
    {
        return efisIsFingerPresent(hndl);
    }
    /// <summary>
    /// проверить палец - вторая версия
    /// </summary>
    /// <returns>код возврата</returns>
    public int IsFingerPresentV2()
    {
        return efisIsFingerPresentV2(hndl);
    }
    /// <summary>
    /// получить изображение
    /// </summary>
    public int GetImage()
    {
        return efisGetImage(hndl, img.imagebuf);
    }
    /// <summary>
    /// получить изображение - вторая версия
    /// </summary>
    public int GetImageV2()
    {
        return efisGetImageV2(hndl, img.imagebuf);
    }
    /// <summary>
    /// перезапустить датчик
    /// </summary>
    public int StartupSensor()
    {
        return efisStartupSensor(hndl);
    }
    /// <summary>
    /// включить зеленый светодиод
    /// </summary>
    public void LEDGreenON()
    {
        efisLedON(hndl, 0x20);
    }
    /// <summary>
    /// выключить зеленый светодиод
    /// </summary>
    public void LEDGreenOFF()
    {
        efisLedOFF(hndl, 0xDF);
    }
    /// <summary>
    /// включить красный светодиод
    /// </summary>
    public void LEDRedON()
    {
        efisLedON(hndl, 0x10);
    }
    /// <summary>
    /// выключить красный светодиод
    /// </summary>
    public void LEDRedOFF()
    {
        efisLedOFF(hndl, 0xEF);
    }
    /// <summary>
    /// включить зеленый светодиод с таймером
    /// </summary>
    /// <param name="_sec">таймер</param>
    public void LEDGreenTimer(byte _sec)
    {
        efisLedTimer(hndl, 0x20, _sec);
    }
    /// <summary>
    /// включить красный светодиод с таймером
    /// </summary>
    /// <param name="_sec">таймер</param>
    public void LEDRedTimer(byte _sec)
    {
        efisLedTimer(hndl, 0x10, _sec);
    }
    /// <summary>
    /// закрыть хэндл
    /// </summary>
    /// <returns>код возврата</returns>
    public int CloseDevice()
    {
        if (hndl >= 0) return efisCloseDevice(hndl);
        else return -1;
    }
    /// <summary>
    /// проверить наличие пальца (SDK32x-EFIS321(ET)
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    /// <returns>код возврата</returns>
    public int efisIsFingerPresent(Socket socket) //for 321(ET)
    {
        if (efisGetImageAEFIS321(socket) == 1)
            if (DetectEFIS321(img.imagebuf) > efis32x_detect_level)
                return 1;
            else return 0;
        else return 0;
    }
    /// <summary>
    /// обработка детектора
    /// </summary>
    /// <param name="imagin">буфер</param>
    /// <returns>код возврата</returns>
    private int DetectEFIS321(byte[] imagin) //for 321(ET)
    {
        int i, j;
        int s = 0;
        int N_pixel = 256;
        int NP = 256;
        int M_pixel = NP * 300;
        int[] hist = new int[N_pixel];


        for (i = 0; i < N_pixel; i++)
        {
            hist[i] = 0;
        }
        i = 10 * NP;
        j = 0;
        while (i < M_pixel - 10 * NP)
        {
            j++;
            if (j == NP)
                j = 0;
            else
            {
                if ((j >= 30) && (j <= (NP - 30)))
                    hist[imagin[i]]++;
            }
            i++;
        }
        for (i = 0; i < 160; i++)
            s += hist[i];

        return s;
    }
    /// <summary>
    /// проверить палец - вторая версия (SDK32x-EFIS321(ET))
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    /// <returns>код возврата</returns>
    public int efisIsFingerPresentV2EFIS321(Socket socket)  //for 321(ET)
    {
        ASCIIEncoding ascii = new ASCIIEncoding();

        byte[] Buff = ascii.GetBytes("F");
        socket.Send(Buff);
        socket.Receive(Buff);
        if (Buff[0] == 0x00) return 0; else return 1;
    }
    /// <summary>
    /// включить зеленый светодиод с таймером (SDK32x-EFIS321(ET))
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    /// <param name="_sec">таймер</param>
    /// <returns>код возврата</returns>
    public int LEDGreenTimer(Socket socket, byte _sec)
    {
        byte[] Buff = new byte[3];
        Buff[0] = 0x58;
        Buff[1] = 0x0f;
        Buff[2] = _sec;
        socket.Send(Buff);
        socket.Receive(Buff);

        return 1;
    }
    /// <summary>
    /// включить красный светодиод с таймером (SDK32x-EFIS321(ET))
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    /// <param name="_sec">таймер</param>
    /// <returns>код возврата</returns>
    public int LEDRedTimer(Socket socket, byte _sec)
    {
        byte[] Buff = new byte[3];
        Buff[0] = 0x58;
        Buff[1] = 0x10;
        Buff[2] = _sec;
        socket.Send(Buff);
        socket.Receive(Buff);

        return 1;
    }
    /// <summary>
    /// выключить зеленый светодиод (SDK32x-EFIS321(ET))
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    public void LEDGreenOFF(Socket socket)
    {

        byte[] Buff = new byte[2];
        Buff[0] = 0x58;
        Buff[1] = 0x08;
        socket.Send(Buff);
        socket.Receive(Buff);

    }
    /// <summary>
    /// выключить красный светодиод (SDK32x-EFIS321(ET))
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    public void LEDRedOFF(Socket socket)
    {
        byte[] Buff = new byte[2];
        Buff[0] = 0x58;
        Buff[1] = 0x0a;
        socket.Send(Buff);
        socket.Receive(Buff);
    }
    /// <summary>
    /// получить изображение (SDK32x-EFIS321(ET)
    /// </summary>
    /// <param name="socket">дескриптор ethernet подключения</param>
    /// <returns>код возврата</returns>
    private int efisGetImageAEFIS321(Socket socket)
    {
        int i, j, n;

        byte[] Buffimg = new byte[1025];
        ASCIIEncoding ascii = new ASCIIEncoding();

        byte[] Buff = ascii.GetBytes("I");
        socket.Send(Buff);
        socket.Receive(Buff);

        Buff = ascii.GetBytes("D");
        for (i = 0; i < 75; i++)
        {
            socket.Send(Buff);
            for (j = 0; j < 1024; j += n) // блок может прийти несколькими частями
                if ((n = socket.Receive(Buffimg, j, 1024 - j, SocketFlags.None)) == 0) return 0;

            for (j = 0; j < 1024; j++)
                img.imagebuf[i * 1024 + j] = Buffimg[j];
        }
        Buff = ascii.GetBytes("S");
        socket.Send(Buff);
        socket.Receive(Buff);
        return 1;
    }
    #endregion
    #region Работа с отпечатками и шаблонами
    /// <summary>
    /// Отобразить изображение
    /// </summary>
    /// <param name="pbox">PictureBox для отображения изображения</param>
    public void Show(PictureBox pbox)
    {
        Bitmap tmpbmp = new Bitmap(img.Wimg, img.Himg);

        Color pixcol;
        for (int i = 0; i < tmpbmp.Height; i++)
        {
            for (int j = 0; j < tmpbmp.Width; j++)
            {
                byte pixval = img.imagebuf[(i * img.Wimg) + j];
                pixcol = Color.FromArgb(pixval, pixval, pixval);
                tmpbmp.SetPixel(j, i, pixcol);
            }
        }
        pbox.Image = tmpbmp;
    }

    #endregion
}

/// <summary>
/// Структура содержащая параметры изображения
/// </summary>
public class FPIMAGE
{
    public byte[] imagebuf;
    public int Wimg;
    public int Himg;
    /// <summary>
    /// Инициализация. Выделение памяти для параметров и буфера приема буфера с изображением
    /// </summary>
    /// <param name="type_of_scanner">Тип сканера</param>
    public FPIMAGE(int type_of_scanner)
    {
        if (type_of_scanner == 321)
        {
            imagebuf = new byte[120000];
            Wimg = 256;
            Himg = 300;
        }
    }
  /// <summary>
  /// Получить указатель на массив размером 120 000
  /// </summary>
  /// <returns>указатель - byte[120000]</returns>
    public byte[] GetPtr()
    {
        return imagebuf;
    }
    /// <summary>
    /// Получить высоту изображения
    /// </summary>
    /// <returns>высота</returns>
    public int GetHeight()
    {
        return Himg;
    }
    /// <summary>
    /// Получить ширину изображения
    /// </summary>
    /// <returns>ширина</returns>
    public int GetWidth()
    {
        return Wimg;
    }
}
