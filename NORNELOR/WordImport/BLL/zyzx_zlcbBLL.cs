/*
 * Passes t_zyzx_zl_cb inserts straight to zyzx_zlcbDAL.
 */
using NORNELOR.WordImport.DAL;
using CloudResource.DAL.entity;

namespace NORNELOR.WordImport.BLL
{
    public class zyzx_zlcbBLL
    {
        public int AddEntity(t_zyzx_zl_cb entity)
        {
            return zyzx_zlcbDAL.InsertEntity(entity);
        }
    }
}
