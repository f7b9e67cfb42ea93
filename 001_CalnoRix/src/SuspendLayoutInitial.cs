/*
 * Declares a contract for objects that expose a readable and writable InitVisible flag.
 */
namespace CalnoRix;

public interface SuspendLayoutInitial
{
    bool InitVisible { get; set; }
}
