/*
 * Static helpers for Windows Forms: KeyPress handlers that keep unwanted keys out of a TextBox,
 * handlers that uppercase hex text or clamp a number, message-box wrappers that supply caption and
 * icon, and an Assert that throws an exception marked with its own Source. The handlers cast
 * sender to TextBox, so they must be attached only to TextBox events.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace DraraRia
{
    public class VisLib
    {
        public VisLib() { }    
    
        /// <summary>
        /// Captions used by ShowErr, ShowNot and ShowWar.
        /// </summary>
        public const String C_Error = @"Ошибка...";
        public const String C_Not= @"Сообщение...";
        public const String С_War= @"Предупреждение...";
        /// <summary>
        /// Source given to exceptions thrown by Assert, so handlers can tell them apart from other
        /// errors.
        /// </summary>
        public const String C_Assert = @"_ASSERT_";

        /// <summary>
        /// Rejects a key by making the box read-only, which keeps the char out; the next allowed
        /// key clears read-only again. Allowed keys are digits, '.', '$', '#' and backspace (0x08).
        /// The back color is saved and put back because setting ReadOnly greys the box.
        /// </summary>
        public static void TB_OnlyNum(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == '.') || (e.KeyChar == '$') || (e.KeyChar == '#') || (e.KeyChar == 0x08))
            {
                ((TextBox)sender).ReadOnly = false;
            }
            else
            {

                Color curBackColor = ((TextBox)sender).BackColor;
                ((TextBox)sender).ReadOnly = true;
                ((TextBox)sender).BackColor = curBackColor;
            }
        }

        /// <summary>
        /// Same as TB_OnlyNum, with A–F and a–f also allowed.
        /// </summary>
        public static void TB_OnlyHex(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == '.') || (e.KeyChar == '$') || (e.KeyChar == '#') || (e.KeyChar == 0x08) || ((e.KeyChar >= 'A') && (e.KeyChar <= 'F')) || ((e.KeyChar >= 'a') && (e.KeyChar <= 'f')))
            {
                ((TextBox)sender).ReadOnly = false;
            }
            else
            {
                Color curBackColor = ((TextBox)sender).BackColor;
                ((TextBox)sender).ReadOnly = true;
                ((TextBox)sender).BackColor = curBackColor;
            }
        }

        /// <summary>
        /// Uppercases a–f by subtracting 32, the distance between the ASCII cases; the caret is
        /// saved and restored because assigning Text moves it.
        /// </summary>
        public static void TB_ControlBigHex(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text == "")
                return; 
            char[] strbufconvert = ((TextBox)sender).Text.ToCharArray();
            for (UInt16 i = 0; i < ((TextBox)sender).Text.Length; i++)
                if ((strbufconvert[i] >= 'a') & (strbufconvert[i] <= 'f'))
                    strbufconvert[i] -= (char)32; //сохраняем в верхний регистр
            int caret = ((TextBox)sender).SelectionStart;
            ((TextBox)sender).Text = new string(strbufconvert);
            ((TextBox)sender).SelectionStart = caret;
        }

        /// <summary>
        /// Replaces Text with MaxValue when its number is larger; the text must hold only digits
        /// for Convert.ToUInt64.
        /// </summary>
        public static void TB_ControlMaxVal(object sender, UInt32 MaxValue) //Контроль по максимальному значению
        {
            if ((((TextBox)sender).Text != "") && (Convert.ToUInt64(((TextBox)sender).Text) > MaxValue))
                ((TextBox)sender).Text = Convert.ToString(MaxValue);
        }

        public static void TB_ControlMaxVal(TextBox TB, UInt32 MaxValue) //Контроль по максимальному значению
        {
            if ((TB.Text != "") && (Convert.ToUInt64(TB.Text) > MaxValue))
                TB.Text = Convert.ToString(MaxValue);
        }

        /// <summary>
        /// The maximum is applied first and then the minimum, so if MinValue exceeds MaxValue the
        /// result is MinValue.
        /// </summary>
        public static void TB_ControlMaxMinVal(object sender, UInt32 MaxValue, UInt32 MinValue) //Контроль по максимальному и минимальному значению
        {
            if (((TextBox)sender).Text != "")
            {
                if (Convert.ToUInt64(((TextBox)sender).Text) > MaxValue)
                    ((TextBox)sender).Text = Convert.ToString(MaxValue);
                if (Convert.ToUInt64(((TextBox)sender).Text) < MinValue)
                    ((TextBox)sender).Text = Convert.ToString(MinValue);
            }
        }

        public static void ShowErr(string Text)
        {

            MessageBox.Show(Text, VisLib.C_Error, MessageBoxButtons.OK,
                             MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void ShowErr(IWin32Window fReference, string Text)
        {
            MessageBox.Show(fReference, Text, VisLib.C_Error, MessageBoxButtons.OK,
                                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void ShowNot(string Text)
        {
            MessageBox.Show(Text, VisLib.C_Not, MessageBoxButtons.OK,
                             MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        public static void ShowWar(string Text)
        {

            MessageBox.Show(Text, VisLib.С_War, MessageBoxButtons.OK,
                             MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// True only for '0' to '9'.
        /// </summary>
        public static Boolean ControlCharNum(char Key)
        {
            if ((Key == '0') || (Key == '1') || (Key == '2') || (Key == '3') || (Key == '4') ||
                 (Key == '5') || (Key == '6') || (Key == '7') || (Key == '8') || (Key == '9'))
            {
                return true;
            }
            else { return false; };
        }
        // Отличается от стандартного контроля MessageBox.Show(Text, "Ошибка", ...) тем, что дает возможность отображать причину за пределами Windows Forms
        public static void Assert(Boolean Expression)        {
            if (Expression)
                return;
            Exception ex = new Exception(@"Assertion Failed!");
            ex.Source = C_Assert;
            throw ex;
        }    }
}
