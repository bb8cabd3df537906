/*
 * Loads a ban-word list from StreamingAssets through a coroutine into banWords, then masks or
 * detects those words in player text. LoadBanWordData must be run as a coroutine and finish before
 * the checks do anything: while banWords is null, ReplaceBanWord yields an empty string and
 * CheckIfHaveBanWord returns false. GetInstance lazily creates the single shared object that holds
 * the list.
 */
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

            // On failure banWords keeps its previous value, which is null if nothing was loaded
            // before.
            if (string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.text);
                // Entries are separated by the ideographic comma and trimmed; blank entries this
                // leaves behind are skipped later.
                banWords = System.Array.ConvertAll(www.text.Split('、'), w => w.Trim());
            }
            else
            {
                Debug.LogError(www.error);
            }
            www.Dispose();
        }
        /// <summary>
        /// 将oldWord中的banword替换成*,并返回
        /// </summary>
        /// <returns></returns>
        public void ReplaceBanWord(string oldWord, out string newWord)
        {
            // newWord stays empty when no list is loaded or no entry occurs in oldWord, so callers
            // must read an empty result as "nothing replaced".
            newWord = string.Empty;
            if (banWords == null)
            {
                return;
            }

            foreach (string banWord in banWords)
            {
                // Blank entries are skipped.
                if (string.IsNullOrEmpty(banWord.Trim()))
                {
                    continue;
                }
                if (oldWord.Contains(banWord))
                {
                    // Each matched entry becomes one asterisk per char, e.g. "abc" becomes "***".
                    int len = banWord.ToCharArray().Length;

                    string strNew = string.Empty;
                    for (int i = 0; i < len; i++)
                    {
                        strNew += "*";
                    }
                    // Replacements build on each other: with entries "ab" and "cd", "abxcd" first
                    // becomes "**xcd", then "**x**".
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
                // The space check sits inside the loop, so it only applies when at least one
                // nonblank entry exists.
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
