using System.Runtime.InteropServices;
/// <summary>
/// Предоставление доступа к ядру системы
/// </summary>
/// <remarks>
/// Реализует создание шаблоров и отпечатков пальцев. Сравнение отпечатков и шаблонов
/// </remarks>
public class BioUPIC
{
    /// <summary>
    /// Инициализация модуля
    /// </summary>
    /// <param name="_type">тип датчика</param>
    [DllImport("bioupic.dll")]
    public static extern void InitBioUPI(Typeofimages _type);
    /// <summary>
    /// Создание шаблона
    /// </summary>
    /// <param name="img">указатель на изображение</param>
    /// <param name="_W">ширина изображения</param>
    /// <param name="_H">высота изображения</param>
    /// <param name="ptmp">указатель на шаблон</param>
    /// <param name="status">статус создания шаблона</param>
    [DllImport("bioupic.dll")]
    public static extern short CreateTemplate(byte[] img, int _W, int _H, byte[] ptmp, ref short status);
    /// <summary>
    /// Верификация шаблона
    /// </summary>
    /// <param name="img">указатель на изображение</param>
    /// <param name="_W">ширина изображения</param>
    /// <param name="_H">высота изображения</param>
    /// <param name="ptmp">указатель на шаблон</param>
    /// <returns>результат совпадения</returns>
    [DllImport("bioupic.dll")]
    public static extern short Verify(byte[] img, int _W, int _H, byte[] ptmp);
    /// <summary>
    /// Инициализация идентификации шаблона
    /// </summary>
    /// <param name="img">указатель на изображение</param>
    /// <param name="_W">ширина изображения</param>
    /// <param name="_H">высота изображения</param>
    /// <returns>результат инициализации</returns>
    [DllImport("bioupic.dll")]
    public static extern short IdentifyInit(byte[] img, int _W, int _H);
    /// <summary>
    /// Идентификация шаблона
    /// </summary>
    /// <param name="ptmp">указатель на шаблон</param>
    /// <returns>результат совпадения</returns>
    [DllImport("bioupic.dll")]
    public static extern short IdentifyFind(byte[] ptmp);
    /// <summary>
    /// Получить размер шаблона
    /// </summary>
    /// <param name="ptmp">указатель на шаблон</param>
    /// <returns>размер шаблона</returns>
    [DllImport("bioupic.dll")]
    public static extern short GetLengthTemplate(byte[] ptmp);
    /// <summary>
    /// Создание отпечатка
    /// </summary>
    /// <param name="img">указатель на изображение</param>
    /// <param name="_W">ширина изображения</param>
    /// <param name="_H">высота изображения</param>
    /// <param name="pfpc">указатель на буфер для отпечатка пальца</param>
    /// <returns>результат создания шаблона</returns>
    [DllImport("bioupic.dll")]
    public static extern short CreateFPCode(byte[] img, int _W, int _H, byte[] pfpc);
    /// <summary>
    /// Верификация шаблона по отпечатку
    /// </summary>
    /// <param name="pfpc">указатель на буфер отпечатка пальца</param>
    /// <param name="_W">ширина изображения</param>
    /// <param name="_H">высота изображения</param>
    /// <param name="ptmp">указатель на шаблон</param>
    /// <returns>результат верификации</returns>
    [DllImport("bioupic.dll")]
    public static extern short VerifyFPCode(byte[] pfpc, int _W, int _H, byte[] ptmp);
    /// <summary>
    /// Получить качество шаблона
    /// </summary>
    /// <param name="ptmp">указатель на шаблон</param>
    /// <returns>качество шаблона</returns>
    [DllImport("bioupic.dll")]
    public static extern short GetQualityTemplate(byte[] ptmp);
    /// <summary>
    /// Получить версию
    /// </summary>
    [DllImport("bioupic.dll")]
    public static extern System.IntPtr VersionBioUPI();
    /// <summary>
    /// Инициализация работы сдк
    /// </summary>
    /// <param name="_type">тип датчика</param>
    public BioUPIC(Typeofimages _type)
    {
        InitBioUPI(_type);
    }
    /// <summary>
    /// Создать шаблон - MICROSOFT .NET CLR INTERFACE
    /// </summary>
    /// <param name="img">изображение</param>
    /// <param name="_W">ширина</param>
    /// <param name="_H">высота</param>
    /// <param name="ptmp">буфер шаблона</param>
    /// <param name="status">статус создания шаблона</param>
    public int CS_CreateTemplate(byte[] img, int _W, int _H, byte[] ptmp, ref short status)
    {
        return CreateTemplate(img, _W, _H, ptmp, ref status);
    }
    /// <summary>
    /// Верификация шаблона - MICROSOFT .NET CLR INTERFACE
    /// </summary>
    /// <param name="img">указатель на изображение</param>
    /// <param name="_W">ширина изображения</param>
    /// <param name="_H">высота изображения</param>
    /// <param name="ptmp">указатель шаблон</param>
    public int CS_Verify(byte[] img, int _W, int _H, byte[] ptmp)
    {
        return Verify(img, _W, _H, ptmp);
    }
    /// <summary>
    /// Инициализация идентификации - MICROSOFT .NET CLR INTERFACE
    /// </summary>
    /// <param name="img">указатель на изображение</param>
    /// <param name="_W">ширина изображения</param>
    /// <param name="_H">высота изображения</param>
    public int CS_IdentifyInit(byte[] img, int _W, int _H)
    {
        return IdentifyInit(img, _W, _H);
    }
    /// <summary>
    /// Идентификация шаблона - MICROSOFT .NET CLR INTERFACE
    /// </summary>
    /// <param name="ptmp">указатель шаблон</param>
    public int CS_IdentifyFind(byte[] ptmp)
    {
        return IdentifyFind(ptmp);
    }
    /// <summary>
    /// Получить размер шаблона - MICROSOFT .NET CLR INTERFACE
    /// </summary>
    /// <param name="ptmp">указатель шаблон</param>
    public int CS_GetLengthTemplate(byte[] ptmp)
    {
        return GetLengthTemplate(ptmp);
    }
    /// <summary>
    /// Получить качество шаблона - MICROSOFT .NET CLR INTERFACE
    /// </summary>
    /// <param name="ptmp">указатель на шаблон</param>
    public int CS_GetQualityTemplate(byte[] ptmp)
    {
        return GetQualityTemplate(ptmp);
    }
}
