/*
 * Pairs a label with a code string, both set once in the constructor and then only readable.
 */
namespace EnterpriseDT.Net.FtpServer.Manager.View.Extension
{
    public class CodeSnippet
    {
        private string label;
        private string code;
        /// <summary>
        /// Stores both arguments as given, nulls included.
        /// </summary>
        public CodeSnippet(string label, string code)
        {
            this.label = label;
            this.code = code;
        }
        public string Label { get { return this.label; } }
        public string Code { get { return this.code; } }
    }
}
