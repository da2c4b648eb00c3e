using CloudResource.DAL;
using CloudResource.DAL.entity;

namespace NORNELOR.WordImport.DAL
{
    public class zyzx_zblqxDAL:BaseDAL
    {
        /// <summary>
        /// Returns the value from ResIDInsert, or -1 when the database file is missing.
        /// </summary>
        public static int InsertEntity(t_zyzx_tob_zlb_qx zlbqx) {
            int result = zyzx_zblqxDAL.ResIDInsert(zlbqx);
            return result;
        }
    }
}
