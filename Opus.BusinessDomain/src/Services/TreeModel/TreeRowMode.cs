/*
 * Row modes start at 1, so the default value 0 matches no named member.
 */
namespace Opus.BusinessDomain.Services.TreeModel
{
    public enum TreeRowMode
    {
        Simple = 1,
        Agrupador = 2        
    }
}
