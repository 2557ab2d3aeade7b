/*
 * Has one option, EXPLODEEX_HATCHES at 1; a zero value matches no member.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("A729125F-386A-4E99-B9FC-BEFDB06328B7")]
    public enum VdConstExplodeEx 
    {
        EXPLODEEX_HATCHES = 1,
    }
}
