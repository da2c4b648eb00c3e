/*
 * Passes t_zyzx_zlb inserts and the max-id lookup straight to zyzx_zlbDAL, adding no logic.
 */
using NORNELOR.WordImport.DAL;
using CloudResource.DAL.entity;

namespace NORNELOR.WordImport.BLL
{
    public class zyzx_zlbBLL
    {
        public int AddEntity(t_zyzx_zlb entity) {
            return zyzx_zlbDAL.InsertEntity(entity);
        }
        public int GetMaxID() {
            return zyzx_zlbDAL.GetMaxID();
        }
    }
}
