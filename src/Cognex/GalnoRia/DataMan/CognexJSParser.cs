using QWhale.Syntax.Parsers;

namespace Cognex.GalnoRia.DataMan
{
    /// <summary>
    /// The script editor's JavaScript parser: completes from the device's script definitions
    /// through a <see cref="CognexJSRepository"/> over the parser's own syntax tree.
    /// </summary>
    public class CognexJSParser : JavaScriptParser
    {
        public CognexJSParser()
        {
            CompletionRepository = new CognexJSRepository(true, SyntaxTree);
        }

        #region Properties
        /// <summary>The completion repository, as the program's own repository type.</summary>
        public CognexJSRepository CognexCompletionRepository
        {
            get { return (CognexJSRepository)CompletionRepository; }
        }
        #endregion
    }
}
