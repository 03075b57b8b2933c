/*
 * Builds Key once, at construction, from today's date. The date text is hashed with
 * String.GetHashCode, and each character of the hash's decimal text is swapped through a fixed
 * table. Key depends only on that date text and the hash value.
 */
using System;
using System.Linq;
using System.Text;

namespace NorviDor.Models
{
    public class KeyGenerator
    {
        public string Key { get; set; }

        public KeyGenerator()
        {
            StringBuilder sb = new StringBuilder();
            // The dddd part is the full day name in the current culture, so the hashed text, and
            // with it the key, also depend on culture.
            string myString = String.Format("{0}", DateTime.Now.ToString("ddddyyMMdd").GetHashCode());
            foreach (char ch in myString)
            {
                sb.Append(convert(ch));
            }
            Key = sb.ToString();
        }

        /// <summary>
        /// Each decimal digit and the minus sign map to one fixed character, and any other
        /// character becomes Z. Every output character therefore stands for exactly one input
        /// character, so Key has the same length as the hash text.
        /// </summary>
        private char convert(char ch)
        {
            char newCh = '?';
            switch (ch)
            {
                case '0':
                    newCh = 'A';
                    break;
                case '1':
                    newCh = '8';
                    break;
                case '2':
                    newCh = 'B';
                    break;
                case '3':
                    newCh = 'F';
                    break;
                case '4':
                    newCh = 'U';
                    break;
                case '5':
                    newCh = 'E';
                    break;
                case '6':
                    newCh = '7';
                    break;
                case '7':
                    newCh = '1';
                    break;
                case '8':
                    newCh = '6';
                    break;
                case '9':
                    newCh = 'G';
                    break;
                case '-':
                    newCh = 'N';
                    break;
                default:
                    newCh = 'Z';
                    break;

            }
            return newCh;
        }
    }
}
