/*
 * Inserts t_zyzx_tob_zlb_qx rows with the inherited ResIDInsert, which returns -1 when the
 * database file is missing.
 */
using CloudResource.DAL;
using CloudResource.DAL.entity;

namespace NORNELOR.WordImport.DAL
{
    public class zyzx_zlbqxDAL:BaseDAL
    {
        public static int InsertEntity(t_zyzx_tob_zlb_qx zlbqx) {
            return zyzx_zlbqxDAL.ResIDInsert(zlbqx);
        }
    }
}
