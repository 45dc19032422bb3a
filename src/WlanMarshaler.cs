using System;
using System.Runtime.InteropServices;
using mHotspot.Wlan.WinAPI;

/// <summary>
/// Структура, которая хранит информацию о доступных сетевых адаптерах
/// </summary>
public struct WlanInterfaceList {
    /// <summary>
    /// Count is read from offset 0 and the current index from offset 4, so entries start 8 bytes
    /// in.
    /// </summary>
    public int InterfaceCount;
    public int CurrentIndex;
    public WLAN_INTERFACE_INFO[] Interfaces;

    public WlanInterfaceList(IntPtr ptr) {
        //Первое поле WlanInterfaceList - Количество интерфейсов. Int32
        this.InterfaceCount = Marshal.ReadInt32(ptr, 0);
        //Второе поле WlanInterfaceList - текущий индекс. Int32
        this.CurrentIndex = Marshal.ReadInt32(ptr, 4);
        //Объявление массива с количеством элементов по числу интерфейсов
        this.Interfaces = new WLAN_INTERFACE_INFO[this.InterfaceCount];
        //Смещение задаётся в байтах, равно размеру элемента массива WLAN_INTERFACE_INFO. 
        // Объявил это руками http://msdn.microsoft.com/en-us/library/ms706553(v=vs.85).aspx
        for (int i = 0; i < this.InterfaceCount; i++) {
            //Вычисляем адрес следующего кусочка. Длина строкового представления + размер 2 целых
            IntPtr intPtr = new IntPtr(ptr.ToInt64() + (i * 532) + 8);
            //Считываем его в структуру
            // Entry i is read from ptr + 8 + i * 532; for i = 2 that is ptr + 1072.
            WLAN_INTERFACE_INFO inter = (WLAN_INTERFACE_INFO)Marshal.PtrToStructure(intPtr, typeof(WLAN_INTERFACE_INFO));
            //Пополняем список интерфейсов
            this.Interfaces[i] = inter;
        }
    }
}

public struct WlanProfileList {
    public uint ProfileCount;
    public uint ProfileIndex;
    public WLAN_PROFILE_INFO[] Profiles;

    /// <summary>
    /// Same layout as the adapter list: two 4-byte header fields, then the entries. A zero count
    /// leaves Profiles empty and reads nothing past the header.
    /// </summary>
    public WlanProfileList(IntPtr pList) {
        this.ProfileCount = (uint)Marshal.ReadInt32(pList); // 4 byte
        this.ProfileIndex = (uint)Marshal.ReadInt32(pList, 4); // 4 byte
        this.Profiles = new WLAN_PROFILE_INFO[this.ProfileCount];

        IntPtr pBase = new IntPtr(pList.ToInt64() + 8);

        for (int i = 0; i < this.ProfileCount; i++) {
            // pList is reused as the cursor. The stride is the managed size of WLAN_PROFILE_INFO,
            // so that declaration must match the native entry size.
            pList = new IntPtr(pBase.ToInt64() + (i * Marshal.SizeOf(typeof(WLAN_PROFILE_INFO))));
            this.Profiles[i] = (WLAN_PROFILE_INFO)Marshal.PtrToStructure(pList, typeof(WLAN_PROFILE_INFO));
        }
    }
}
