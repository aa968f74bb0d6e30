/*
 * Adds no overrides: every lifecycle call returns true and Response stays null.
 */
using SignageXml.Response;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public class SignageGetPlayListListActor : SignageExecuteActorBase
    {
    }
}
