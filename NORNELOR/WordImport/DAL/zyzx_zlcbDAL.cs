/*
 * Inserts t_zyzx_zl_cb rows with the inherited ResIDInsert, which returns -1 when the database
 * file is missing.
 */
using CloudResource.DAL;
using CloudResource.DAL.entity;

namespace NORNELOR.WordImport.DAL
{
    public class zyzx_zlcbDAL:BaseDAL
    {
        public static int InsertEntity(t_zyzx_zl_cb  zlcb) {
            return zyzx_zlcbDAL.ResIDInsert(zlcb);
        }
    }
}
