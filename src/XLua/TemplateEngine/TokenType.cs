/*
 * Lists the three token kinds the template engine uses: Code, Eval and Text.
 */
namespace XLua.TemplateEngine
{
    public enum TokenType
    {
        Code,
        Eval,
        Text,
    }
}
