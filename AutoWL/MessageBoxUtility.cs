using System;
using System.Windows.Forms;

namespace AutoWL
{
    public static class MessageBoxUtility
    {
        /// <summary>
        /// Показывает сообщение об ошибке: текст и сообщение исключения.
        /// </summary>
        public static void ShowError(Exception ex, string message)
        {
            MessageBox.Show(message + "\n\n" + ex.Message, "AutoWL", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
