using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using mHotspot.Wlan.WinAPI;

/// <summary>
/// Утилиты для работы с Wlan
/// </summary>
public static class WlanHelpers {
    /// <summary>
    /// Отображение ошибки Wlan в исключение
    /// </summary>
    /// <param name="resultCode"></param>
    [System.Diagnostics.DebuggerStepThrough]
    public static void ThrowOnError(uint resultCode) {
        // Zero means success. Any other code becomes a Win32Exception carrying that code, so
        // callers need no separate return check.
        if (resultCode != 0) {
            throw new Win32Exception((int)resultCode);
        }
    }

    /// <summary>
    /// Этот метод расширяет DOT11_MAC_ADDRES и даёт ему метод преобразования массива в строку
    /// </summary>
    /// <param name="mac"></param>
    /// <returns></returns>
    public static string FormatMacAddress(this DOT11_MAC_ADDRESS mac) {
        // Each byte becomes two hex digits separated by colons, e.g. bytes 0, 26, 43, 60, 77, 94
        // give "00:1a:2b:3c:4d:5e".
        StringBuilder sBuild = new StringBuilder();
        sBuild.Append(mac.one.ToHexString());
        sBuild.Append(':');
        sBuild.Append(mac.two.ToHexString());
        sBuild.Append(':');
        sBuild.Append(mac.three.ToHexString());
        sBuild.Append(':');
        sBuild.Append(mac.four.ToHexString());
        sBuild.Append(':');
        sBuild.Append(mac.five.ToHexString());
        sBuild.Append(':');
        sBuild.Append(mac.six.ToHexString());

        return sBuild.ToString();
    }

    /// <summary>
    /// Этот метод расширяет DOT11_SSID и даёт ему метод преобразования
    /// </summary>
    /// <param name="ssid"></param>
    /// <returns></returns>
    public static string GetSsidText(this DOT11_SSID ssid) {
        return ssid.ucSSID;
    }

    /// <summary>
    /// Преобразует байт в hex строку
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string ToHexString(this byte value) {
        // Convert.ToString gives lowercase hex without a leading zero, so PadLeft turns 5 into
        // "05"; 255 stays "ff".
        return Convert.ToString(value, 16).PadLeft(2, '0');
    }

    /// <summary>
    /// Конструктор для создания SSID
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static DOT11_SSID ToSsid(String str) {
        // The length is the character count of str; a null str throws NullReferenceException here.
        return new DOT11_SSID { ucSSID = str, uSSIDLength = str.Length };
    }
}
