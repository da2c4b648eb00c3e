/*
 * Reads and writes t_zyzx_zlb rows through the inherited BaseDAL helpers.
 */
using System.Collections.Generic;
using System.Linq;
using CloudResource.DAL;
using CloudResource.DAL.entity;

namespace NORNELOR.WordImport.DAL
{
    public class zyzx_zlbDAL:BaseDAL
    {
        public static int InsertEntity(t_zyzx_zlb zlb) {
            return zyzx_zlbDAL.ResIDInsert(zlb);
        }
        /// <summary>
        /// Returns the largest id, or 0 when the table is empty or the database file is missing.
        /// </summary>
        public static int GetMaxID() {
            List<t_zyzx_zlb> list = null;
            int maxid = 0;
            string query = "select * from t_zyzx_zlb where id=(select max(id) from t_zyzx_zlb)";
            // Query reads through the resdb connection, the same one that InsertEntity writes
            // with.
            list = zyzx_zlbDAL.Query<t_zyzx_zlb>(query);
            if (list != null&&list.Count>0) {
                maxid = list[0].id.Value;
            }
            return maxid;

        }
    }
}
