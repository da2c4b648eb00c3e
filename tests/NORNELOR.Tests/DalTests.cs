using System.IO;
using System.Linq;
using CloudResource.DAL.entity;
using NORNELOR.DAL;
using NORNELOR.WordImport.BLL;
using NORNELOR.WordImport.DAL;
using Xunit;

namespace NORNELOR.Tests
{
    public class DalTests
    {
        [Fact]
        public void ExamUploadRowsAreInsertedAndReadBack()
        {
            Assert.True(File.Exists(BaseDAL.GetDBPath()));
            BaseDAL.Execute("delete from t_zyzx_styzsdb");
            Assert.Equal(1, BaseDAL.Insert(new t_zyzx_styzsdb { id = 7, stid = 3, zsdid = "12", zsdmc = "函数" }));
            t_zyzx_styzsdb row = BaseDAL.QueryTable<t_zyzx_styzsdb>().Single();
            Assert.Equal(3, row.stid);
            Assert.Equal("函数", row.zsdmc);
        }

        [Fact]
        public void ResUploadRowGetsTheNextId()
        {
            zyzx_zlbBLL bll = new zyzx_zlbBLL();
            int before = bll.GetMaxID();
            Assert.Equal(1, bll.AddEntity(new t_zyzx_zlb { zymc = "期末试卷", zygs = "docx" }));
            Assert.Equal(before + 1, bll.GetMaxID());
        }
    }
}
