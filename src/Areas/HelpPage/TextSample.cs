using System;
namespace SoldaNo.Areas.HelpPage {
    /// This represents a preformatted text sample on the help page. There's a display template in 
    /// /Areas/HelpPage/Views/Shared/DisplayTemplates/TextSample.cshtml
    /// to show the text samples as formatted text, and to show it as the default value of a parameter
    public class TextSample {
        /// <summary>
        /// Null is rejected here, so Equals, GetHashCode and ToString can use Text without a null
        /// check.
        /// </summary>
        public TextSample(string text) {
            if (text == null) {
                throw new ArgumentNullException("text");
            }
            Text = text;
        }
        public string Text {
            get;
            private set;
        }
        public override bool Equals(object obj) {
            TextSample temp = obj as TextSample;
            // Two samples are equal only when their text matches exactly. Any object that is not a
            // TextSample becomes null in the cast and compares unequal.
            return temp != null && Text == temp.Text;
        }//end of Equals
        public override int GetHashCode() {
            return Text.GetHashCode();
        }//end of GetHashCode
        public override string ToString() {
            return Text;
        }//end of ToString
    }
}
