/*
 * Lists file operation results as codes 0 through 26 with no gaps, one distinct value per outcome
 * rather than bit flags that could be combined.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("5F316B23-40BB-459D-A4EF-91ECE94A8931")]
    public enum VdConstFileError
    {
        /// <summary>
        /// Zero means no error, so test for it rather than for a truthy value.
        /// </summary>
        VD_ERR_FILE_NONE = 0,
        /// <summary>
        /// GENERIC = 1 is the lowest failure code, so any nonzero value from 1 to 26 reports a
        /// failure.
        /// </summary>
        VD_ERR_FILE_GENERIC = 1,
        VD_ERR_FILE_FILENOTFOUND = 2,
        VD_ERR_FILE_BADPATH = 3,
        VD_ERR_FILE_TOOMANYOPENFILES = 4,
        VD_ERR_FILE_ACCESSDENIED = 5,
        VD_ERR_FILE_INVALIDFILE = 6,
        VD_ERR_FILE_REMOVECURRENTDIR = 7,
        VD_ERR_FILE_DIRECTORYFULL = 8,
        VD_ERR_FILE_BADSEEK = 9,
        VD_ERR_FILE_HARDIO = 10,
        VD_ERR_FILE_SHARINGVIOLATION = 11,
        VD_ERR_FILE_LOCKVIOLATION = 12,
        VD_ERR_FILE_DISKFULL = 13,
        VD_ERR_FILE_ENDOFFILE = 14,
        VD_ERR_FILE_FILEDATAERROR = 15,
        VD_ERR_FILE_MEMALLOC = 16,
        VD_ERR_FILE_AUTOMATIONERROR = 17,
        VD_ERR_FILE_UNSUPPORTEDFILETYPE = 18,
        VD_ERR_FILE_UNCOMPRESSERROR = 19,
        VD_ERR_FILE_DIRECTORYCREATIONERR = 20,
        VD_ERR_FILE_INITIALIZATIONERR = 21,
        VD_ERR_FILE_CREATEERROR = 22,
        VD_ERR_FILE_EXTRACTERROR = 23,
        VD_ERR_FILE_COMPRESSERROR = 24,
        VD_ERR_FILE_READONLY = 25,
        /// <summary>
        /// WRITEONLY = 26 is the highest code; a value above 26 matches no named member, though a
        /// C# enum variable can still hold it.
        /// </summary>
        VD_ERR_FILE_WRITEONLY = 26,
    }
}
