/*
 * Lists display modes as values from 2 up to 256 that are mostly single bits, so several can be
 * combined with a bitwise OR.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("3404A7A1-3F7D-4F3E-8864-CF1724AD17AB")]
    public enum VdConstDrawMode 
    {
        /// <summary>
        /// Mostly bit flags; SHADE_ON = 40 is vdc_3D | vdc_SHADE.
        /// </summary>
        vdc_3D_NODEPTH = 2,
        vdc_PLANW = 4,
        vdc_3D = 8,
        vdc_HIDE = 16,
        vdc_SHADE = 32,
        vdc_SHADE_ON = 40,
        vdc_RENDER = 64,
        vdc_RENDER_TRANSPARARENT_FRONT = 128,
        vdc_RENDER_TRANSPARARENT_BACK = 256,
    }
}
