/*
 * Holds one language-pack text record as a plain data object whose six properties each read and
 * write a private backing field with no checks, so any value, null included, is stored as given.
 */
namespace ZenriRen
{
    /// <summary>
    /// 语言包中的一条文本
    /// </summary>
    public class TextLanguageEntity
    {
        private string languageName;
        /// <summary>
        /// Held as a double, so an identifier such as 3 is stored as 3.0 and fractional values are
        /// also accepted.
        /// </summary>
        private double id;
        private string textType;
        private string controlName;
        private string description;
        private string text;
        public string LanguageName
        {
            get { return languageName; }
            set { languageName = value; }
        }
        public double Id
        {
            get { return id; }
            set { id = value; }
        }
        public string TextType
        {
            get { return textType; }
            set { textType = value; }
        }
        public string ControlName
        {
            get { return controlName; }
            set { controlName = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
