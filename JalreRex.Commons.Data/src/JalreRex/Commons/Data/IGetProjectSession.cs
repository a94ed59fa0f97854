/*
 * Declares a single method that returns a project session identifier as a string.
 */
namespace JalreRex.Commons.Data
{
  public interface IGetProjectSession
  {
    string GetProjectSessionId();
  }
}
