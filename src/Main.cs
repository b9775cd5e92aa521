/*
 * Holds the application's error message constants and its exception convention. ThrowErr and
 * ThrowStop raise plain Exception objects tagged through their Source property. ApplExceptionProc
 * reads that Source to choose the result and text it passes to fMain.EnableVisual, and
 * ApplCallBack reports success the same way. Sorting orders a string array in place by length,
 * then by CompareTo.
 */
using System;
using System.Windows.Forms;

namespace ModemTools
{
    public class Main
    {
        #region Ошибки - константы
        /// <summary>
        /// Set as the Source of exceptions from ThrowErr. ApplExceptionProc does not test it, so
        /// such errors reach its last branch and show their description.
        /// </summary>
        public const String ErException = "_APPLICATION CONTROL EXCEPTION_";
        /// <summary>
        /// Serves as both message and Source for ThrowStop. ApplExceptionProc tests for it before
        /// anything else.
        /// </summary>
        public const String StopException = "_APPLICATION STOP EXCEPTION_";
        public const String ExecOper = "Для выполнения операции ";
        public const String ErNoPar = ExecOper + "необходимо указать значение параметра";
        public const String ErNoChekedPars = ExecOper + "необходимо выбрать хотя бы один параметр";
        public const String ErModemNotResp = "Устройство не отвечает. Истёк тайм-аут ожидания ответа устройства";
        public const String ErModemWrongAns = @"Некорректный ответ устройства";
        public const String ErModemUnknownErr = @"Устройство вернуло неизвестное или некорретное описание ошибки";
        public const String ErFarModuleNotAns = "Нет ответа от конечного устройства";
        /// <summary>
        /// Prefix shared by the three constants below, which append a device error description
        /// after its line breaks.
        /// </summary>
        public const String ErModem = "В процессе обмена с устройством возникла ошибка.\rОписание ошибки, которое вренуло устройство:\r\r";
        public const String ErUnknownCmd = ErModem + "Неизвестная или некорректная команда";
        public const String ErNetworkBusy = ErModem + "Сеть занята";
        public const String ErIdNotExist = ErModem + "Модуль с указанным ID не обнаружен устройством";
        public const String ErTest = "Поступили некорректные данные при тестировании связи с узлом";
        public const String ErUnknownModuleOperation = "Неизвестная операция для модуля";
        #endregion

        /// <summary>
        /// Text passed along with the stop and success results.
        /// </summary>
        public const String MainEndStr = "";

        #region Функции обработки ошибок

        /// <summary>
        /// Генерирует исключение с указанным описанием ошибки
        /// </summary>
        /// <param name="erDesc"></param>
        public static void ThrowErr(String erDesc)
        {
            Exception ex = new Exception(erDesc);
            // Callers are told apart by Source, not by exception type or message, so this tag is
            // what routes the error in ApplExceptionProc.
            ex.Source = ErException;
            throw ex;
        } // ThrowErr
        public static void ThrowStop()
        {
            Exception ex = new Exception(StopException);
            ex.Source = StopException;
            throw ex;
        }

        /// <summary>
        /// Checks run in order: stop first, then assert, then every other exception.
        /// </summary>
        public static void ApplExceptionProc(Exception ex)
        {
            if (ex.Source == StopException)
            {
                //если пользователь прервал выполнение операции
                fMain.EnableVisual(fMain.EXECUTION_RES.STOP, MainEndStr);
                return;
            }
            if (ex.Source == DraraRia.VisLib.C_Assert)
            {
                // The reported text is the C_Assert constant itself, not the exception message.
                fMain.EnableVisual(fMain.EXECUTION_RES.ERROR, DraraRia.VisLib.C_Assert);
                return;
            }
            
            // Every exception that is not a stop or an assert reaches this call, including library
            // ones such as a serial TimeoutException, and is reported with its message.
            fMain.EnableVisual(fMain.EXECUTION_RES.ERROR, ex.Message);
            return;
        } // ApplExceptionProc
        #endregion

        public static void ApplCallBack()
        {
            fMain.EnableVisual(fMain.EXECUTION_RES.SUCCESS, MainEndStr);
        } // ApplCallBack
    }


    /// <summary>
    /// Сортировка выбором
    /// Составлен на основе алгоритма сортировки выбором
    /// </summary>
    class Sorting
    {
        /// <summary>
        /// Сортирует массив строк по увеличению их длины
        /// Строки одинаковой длины сортируются по алфавиту
        /// </summary>
        /// <param name="Str">Массив строк</param>
        public void SortStrArray(String[] Str)
        {
            // Selection sort: each pass finds the smallest remaining entry and swaps it into
            // place. Example: {"bb","a","ab"}: pass 0 picks "a" for {"a","bb","ab"}; pass 1 finds
            // "ab" equal in length to "bb" and smaller by CompareTo, giving {"a","ab","bb"}.
            // Arrays with zero or one entry are left unchanged.
            for (int i = 0; i < Str.Length - 1; i++)
            {
                int min = i;
                for (int j = i + 1; j < Str.Length; j++)
                {
                    // Only strings of equal length are ordered by CompareTo. A shorter string
                    // always wins, whatever its text.
                    if (Str[j].Length == Str[min].Length)
                    {
                        if (Str[j].CompareTo(Str[min]) < 0)
                            min = j;
                    }
                    else if (Str[j].Length < Str[min].Length)
                    {
                        min = j;
                    }
                }
                // Swaps even when min equals i, which leaves the array unchanged.
                String t = Str[i];
                Str[i] = Str[min];
                Str[min] = t;
            }
        }
    }
}
