/*
 * Stores the modem COM-port settings in the current user's registry under RegPath, and falls back
 * to defaults when they are missing or invalid. Loading reads six port values, and each one falls
 * back to the Com defaults on its own. It then runs CheckSettings. A missing key, a conversion or
 * registry exception, or a failed check replaces the whole settings with SetDefSettings and
 * returns false. Saving creates or opens the same key and writes the same six value names, so the
 * name constants tie the two methods together.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using DraraRia;

namespace ModemTools
{
    public class ProgramSettings
    {
        private const string C_UserName_Def = "";      // Имя пользователя
        private const string C_UserPass_Def = "";      // Пароль
        private const bool C_SubNetGrouping_Def = true;             // Группировать по подсетям
        public const string PortModemBaudRate = "PortModemBaudRate";
        public const string PortModemByteSize = "PortModemByteSize";
        public const string PortModemCOMNumber = "PortModemCOMNumber";
        public const string PortModemFlowControl = "PortModemFlowControl";
        public const string PortModemParity = "PortModemParity";
        public const string PortModemStopBits = "PortModemStopBits";
        public const string RegPath = "Software\\ModemTools"; // REGISTRY

        // Установка настроек по умолчанию
        public static void SetDefSettings(ref All_Settings All)
        {
            // Besides the port defaults, addTimeOut is set to 20, so every fallback in
            // LoadSettingsFromRegistry resets it too.
            Com.SetPortDefSettings(ref All.ComSettings);
            All.addTimeOut = 20;
        }

        // Проверка настроек
        public static bool CheckSettings(ref All_Settings All)
        {
            // Only the port settings are validated here; addTimeOut is not checked.
            if (!Com.CheckPortSettings(ref All.ComSettings)) return false;
            return true;
        }

        // Загрузка настроек из реестра
        public static bool LoadSettingsFromRegistry(ref All_Settings Set)
        {

            RegistryKey Key = null;

            // This separately defaulted copy supplies the fallback for each name absent from the
            // key, so a partly written key still loads and takes defaults for the missing values.
            COM_Settings ComSetDef = new COM_Settings();
            Com.SetPortDefSettings(ref ComSetDef);

            try
            {
                Key = Registry.CurrentUser.OpenSubKey(RegPath);
                if (Key == null)
                {
                    SetDefSettings(ref Set);
                    return false;
                }

                // GetValue returns the stored object and Convert parses it into the field's type.
                // A value that cannot be parsed or is out of range throws and lands in the catch
                // below. Only these six fields come from the key; addTimeOut keeps what Set
                // already held.
                Set.ComSettings.m_BaudRate = Convert.ToUInt32(Key.GetValue(PortModemBaudRate, ComSetDef.m_BaudRate));
                Set.ComSettings.m_ByteSize = Convert.ToByte(Key.GetValue(PortModemByteSize, ComSetDef.m_ByteSize));
                Set.ComSettings.m_COMNumber = Convert.ToUInt16(Key.GetValue(PortModemCOMNumber, ComSetDef.m_COMNumber));
                Set.ComSettings.m_FlowControl = Convert.ToByte(Key.GetValue(PortModemFlowControl, ComSetDef.m_FlowControl));
                Set.ComSettings.m_Parity = Convert.ToByte(Key.GetValue(PortModemParity, ComSetDef.m_Parity));
                Set.ComSettings.m_StopBits = Convert.ToByte(Key.GetValue(PortModemStopBits, ComSetDef.m_StopBits));

                Key.Close();

                // Values that load but fail CheckSettings are discarded as a whole, not field by
                // field.
                if (!CheckSettings(ref Set))
                {
                    SetDefSettings(ref Set);
                    return false;
                }
                return true;
            }
            catch
            {
                // Closing has its own try, so a failure here cannot stop the fallback to defaults.
                try
                {
                    if (Key != null)
                        Key.Close();
                }
                catch { }
                SetDefSettings(ref Set);
                return false;
            }
        }
        // Сохранение настроек в реестр
        public static bool SaveSettingsToRegistry(All_Settings set)
        {
            RegistryKey Key = null;
            try
            {
                // CreateSubKey opens the key if it already exists, so repeated saves overwrite the
                // same six values.
                Key = Registry.CurrentUser.CreateSubKey(RegPath);
                if (Key == null) return false;

                // The fields are passed as objects, and the registry API stores types other than
                // int as strings. That is why loading parses them back with Convert.
                Key.SetValue(PortModemBaudRate, set.ComSettings.m_BaudRate);
                Key.SetValue(PortModemByteSize, set.ComSettings.m_ByteSize);
                Key.SetValue(PortModemCOMNumber, set.ComSettings.m_COMNumber);
                Key.SetValue(PortModemFlowControl, set.ComSettings.m_FlowControl);
                Key.SetValue(PortModemParity, set.ComSettings.m_Parity);
                Key.SetValue(PortModemStopBits, set.ComSettings.m_StopBits);

                Key.Close();
                // Clearing Key keeps the catch from closing it a second time.
                Key = null;

                return true;
            }
            catch
            {
                try
                {
                    if (Key != null)
                        Key.Close();
                }
                catch { }
                return false;
            }
        }

    }
}
