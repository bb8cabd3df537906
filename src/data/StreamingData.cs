using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace data
{
    /// <summary>
    /// 关于streamingassets中等数据
    /// </summary>
    public class StreamingData
    {
        private static StreamingData instance = null;

        public static StreamingData GetInstance()
        {
            if (instance == null)
            {
                instance = new StreamingData();
            }
            return instance;
        }

        /// <summary>
        /// 加载streamingassets中的banwords.txt
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadBanWordData()
        {
            string fileName = string.Empty;
            // Review builds load the alternate word list; every other build loads banwords.txt.
            if (!GameDefines.ISForShenHe)
            {
                fileName = "banwords.txt";
            }
            else
            {
                fileName = "banwordstishen.txt";
            }
            WWW www;
            if (Application.platform == RuntimePlatform.Android)
            {
                //安卓
                www = new WWW(Application.streamingAssetsPath + "/" + fileName);
            }
            else
            {
                //其他平台
                www = new WWW("file:///" + Application.streamingAssetsPath + "/" + fileName);
            }
            yield return www;

            if (!www.Equals(string.Empty) && !www.Equals(null))
            {
                Debug.Log(www.text);
                // Entries are separated by the ideographic comma; blank or whitespace-only entries
                // this leaves behind are skipped later.
                banWords = www.text.Split('、');
            }
        }
        /// <summary>
        /// 将oldWord中的banword替换成*,并返回
        /// </summary>
        /// <returns></returns>
        public void ReplaceBanWord(string oldWord, out string newWord)
        {
            // Stays empty when nothing matches or the list is not loaded, so callers must treat an
            // empty result as "use the original text".
            newWord = string.Empty;
            if (banWords == null)
            {
                return;
            }

            foreach (string banWord in banWords)
            {
                // Trim is only used to skip blank entries; matching still uses the untrimmed word.
                if (string.IsNullOrEmpty(banWord.Trim()))
                {
                    continue;
                }
                if (oldWord.Contains(banWord))
                {
                    int len = banWord.ToCharArray().Length;

                    string strNew = string.Empty;
                    for (int i = 0; i < len; i++)
                    {
                        strNew += "*";
                    }
                    // Each match is applied to the text already masked by earlier words, e.g.
                    // "abcd" with "b" then "cd" gives "a***".
                    newWord = (string.IsNullOrEmpty(newWord) ? oldWord : newWord).Replace(banWord, strNew);
                }
            }
        }

        /// <summary>
        /// 判断str中是否含有banwords中,或者含有空格
        /// </summary>
        /// <returns></returns>
        public bool CheckIfHaveBanWord(string str)
        {
            // Before the list is loaded, no text is rejected.
            if (banWords == null)
            {
                return false;
            }

            foreach (string banWord in banWords)
            {
                if (string.IsNullOrEmpty(banWord.Trim()))
                {
                    continue;
                }
                if (str.Contains(banWord) || str.Contains(" "))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// banwords.txt中的banwords存成string[]
        /// </summary>
        public string[] banWords;
    }
}
