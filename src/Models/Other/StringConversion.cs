/*
 * Maps login API status codes to display messages through a static dictionary that is filled on
 * first use; codes not in it are returned unchanged.
 */
using System.Collections.Generic;

namespace sysOpenSet.Models.Other
{
    public static class StringConversion
    {
        /// <summary>
        /// 登入相關訊息轉換
        /// </summary>
        /// <param name="message">login api send message</param>
        /// <returns></returns>
        public static string GetStudentCalssType(string message)
        {

            string messageChange = message;

            // Entries are added only while the dictionary is empty, so it is filled once per
            // process.
            if (!(dictionaryType.Count > 0))
            {
                dictionaryType.Add("LOGIN_FAIL", "登入失敗!!!");
                dictionaryType.Add("WITHOUT_SIGNUP", "沒有報名!!!");
                dictionaryType.Add("WITHOUT_SCHEDULE", "本節無測驗場次!!!");
                dictionaryType.Add("WITHOUT_EXAM", "本場次無試卷!!!");
                dictionaryType.Add("EXCEED_TAKE_COUNT", "超過領卷次數!!!");
            }

            try
            {
                if (dictionaryType.ContainsKey(message))
                {
                    messageChange = dictionaryType[message];
                }
            }
            catch
            {
                // Reached when the lookup throws, as ContainsKey does for a null message.
                messageChange = "伺服器沒有回傳錯誤的訊息!!!";
            }

            return messageChange;
        }

        static Dictionary<string, string> dictionaryType = new Dictionary<string, string>();
    }
}
