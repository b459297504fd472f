using System;
using System.Windows.Forms;
using sysOpenSet.Models.Other;

namespace sysOpenSet.Example
{
    static class Program
    {
        /// <summary>
        /// 範例: example LOGIN_CODE [CERT_FILE [PASSWORD]]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // 登入訊息
            Console.WriteLine(StringConversion.GetStudentCalssType(args.Length > 0 ? args[0] : null));

            // 匯入憑證
            if (args.Length > 1)
            {
                Console.WriteLine(new CryptService().ImportCertificate(args[1], args.Length > 2 ? args[2] : "").Subject);
            }

            // 鍵盤Hook, needs the message loop of Application.Run on this thread
            DisableSpecialKeys disableSpecialKeys = new DisableSpecialKeys();
            Application.Run(new Form { Text = "sysOpenSet" });
            disableSpecialKeys.OnExit();
        }
    }
}
