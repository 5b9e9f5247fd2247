// Stand-in for the ILRuntime types named by the app's copy of ILRuntime/CLR/Method/ExceptionHandler.cs (see README).
namespace ILRuntime.CLR.TypeSystem
{
    /// <summary>A type as the interpreter sees it; the app only names it.</summary>
    public interface IType
    {
    }
}

namespace ILRuntime.CLR.Method
{
    public enum ExceptionHandlerType
    {
        Catch,
        Finally,
        Fault,
    }
}
