/*
 * Passes t_zyzx_tob_zlb_qx inserts straight to zyzx_zlbqxDAL.
 */
using NORNELOR.WordImport.DAL;
using CloudResource.DAL.entity;

namespace NORNELOR.WordImport.BLL
{
    public class zyzx_zlbqxBLL
    {
        public int AddEntity(t_zyzx_tob_zlb_qx entity) {
            return zyzx_zlbqxDAL.InsertEntity(entity);
        }
    }
}
