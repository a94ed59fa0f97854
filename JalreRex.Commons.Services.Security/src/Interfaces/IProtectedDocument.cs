/*
 * Contract for a document that carries an identifier, a protection state and policy schema bytes.
 */
namespace JalreRex.Commons.Services.Security.Interfaces
{
    public interface IProtectedDocument
    {
        string IdProtectedDocument { get; }
        /// <summary>
        /// Settable, so implementers must accept a new protection state being written.
        /// </summary>
        string ProtectionState { get; set; }

        byte[] PoliciesSchema { get; set; }
    }
}
