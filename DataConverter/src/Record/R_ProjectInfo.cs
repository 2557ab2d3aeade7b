/*
 * Project-information record whose SetDefaultData writes key 1 and fixed default strings for
 * project, revision, user, contact, client, job title and comments.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_ProjectInfo : RecordBase
    {
        /// <summary>
        /// Overwrites only the listed Data fields on each call; any other field of Data keeps its
        /// current value.
        /// </summary>
        public void SetDefaultData()
        {
            Key.Value = 1U;
            Data.ProjectName = "NORBEVIA Building";
            Data.Revision = "2004.1.12";
            Data.UserName = "Sample User";
            Data.EMail = "user@mail.example";
            Data.Address = "Sample City";
            Data.Telephone = "000-000-0000";
            Data.Fax = "000-000-0001";
            Data.Client = "Sample Client";
            Data.JobTitle = "Building Vision7";
            Data.Comments = "Beyond No1";
        }

        #region PRIMARY KEY

        public S_ProjectInfo_K Key = new S_ProjectInfo_K();

        #endregion
        #region COLUMN DATA

        public S_ProjectInfo_D Data = new S_ProjectInfo_D();

        #endregion
    }
}
