using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

/// <summary>
/// Описание структуры WLAN_NOTIFICATION_DATA соответсвует таковой из библиотеки
/// </summary>
public struct WlanNotification {
    /// <summary>
    /// Fields are marshaled in declared order, so reordering or inserting fields breaks reads of
    /// the native data.
    /// </summary>
    public NotificationSource Source; // Тип ноутификации, следует из NotificationSource
    public int Code; //Код извещения, можно преобразовать в ModeCode или ReasonCode
    public Guid InterfaceGuid; //GUID сетевого интерфейса, например - INTERFACE_GUID
    public int DataSize; //Размер данных в памяти которые передаёт windows
    public IntPtr Context; //Ссылка на блок памяти где лежат данные всех типов

    //Ниже идут функции, которые помогут в дальнейшем


    /// <summary>
    /// Получение реального типа данных из поля Code
    /// </summary>
    /// <returns></returns>
    public object GetTypedValue() {
        // Returns a boxed ModeCode or ReasonCode for ACM and MSM, and the raw int for any other
        // source, so callers must check the type before unboxing.
        if (this.Source == NotificationSource.ACM) {
            return (ModeCode)this.Code;
        } else if (this.Source == NotificationSource.MSM) {
            return (ReasonCode)this.Code;
        } else {
            return this.Code;
        }
    }
}
