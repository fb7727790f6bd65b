/// <summary>
/// Gives an object a string scriptName that can be read and set.
/// </summary>
public interface IScriptName
{
    string scriptName { get; set; }
}
