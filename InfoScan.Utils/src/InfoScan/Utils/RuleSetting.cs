/*
 * Serialisable holder for one filter rule: a word, two string lists and an integer mode, each a
 * get/set property over a private field.
 */
using System;
using System.Collections.Generic;

namespace InfoScan.Utils
{
    // 过滤设置
    [Serializable]
    public class RuleSetting
    {
        private string word;

        public string Word
        {
            get { return word; }
            set { word = value; }
        }
        /// <summary>
        /// Nothing here creates the lists, so they are null unless a caller or the loaded file sets
        /// them.
        /// </summary>
        private List<string> containWords;

        public List<string> ContainWords
        {
            get { return containWords; }
            set { containWords = value; }
        }
        private List<string> unContainWords;

        public List<string> UnContainWords
        {
            get { return unContainWords; }
            set { unContainWords = value; }
        }

        /// <summary>
        /// Defaults to 0. Its meaning is not defined in this class.
        /// </summary>
        private int dateMode;

        public int DateMode
        {
            get { return dateMode; }
            set { dateMode = value; }
        }
    }
}
