// Stand-in for the CAD host's .NET API (Teigha.Runtime), with only what the project's
// code uses.
namespace Teigha.Runtime
{
    /// <summary>The host's exception, thrown where the host would throw.</summary>
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message)
        {
        }
    }
}
