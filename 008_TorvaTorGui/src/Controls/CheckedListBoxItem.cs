/*
 * Pairs display text with an optional Tag object, so a list entry can carry data of any kind
 * alongside its label.
 */
using System.Windows.Forms;

namespace TorvaTor.Gui.Controls
{
    public sealed class CheckedListBoxItem
    {
        private string _text;
        public CheckedListBoxItem(string text, object tag = null)
        {
            _text = text;
            Tag = tag;
        }
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public object Tag { get; set; }

        /// <summary>
        /// WinForms list controls show items through ToString, so this returns only the text and
        /// never the Tag.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }
    }
}
