/*
 * Holds no state; its only member is an empty constructor.
 */
namespace Opus.BusinessDomain.Recursos.FSR
{
    public class FSRCalculatorService
    {
        public FSRCalculatorService()
        {
        }
    }
}
