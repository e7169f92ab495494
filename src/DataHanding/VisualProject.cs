/*
 * Adapts a TGSProject to VisualProjectInterface so that 3D code can read property data and surface
 * records. Property lookups go through the PropertyHelper singleton, keyed by the project path.
 * Surface records are queried from the project's entity list by guid.
 */
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.Window;
using TGS.DataInterface.DataModel.Entity;
using TGSProjectManage;
using TGS3DBaseModule.Interface;

namespace GeologyVisual3D.DataHanding
{
    class VisualProject : VisualProjectInterface
    {
        TGSProject _project;
        public VisualProject(TGSProject project)
        {
            _project = project;
        }

        public PropertyInfo GetPropertyInfo()
        {
            return PropertyHelper.Instance.GetPropertyInfo(_project.getProjectPath());
        }
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="type"></param>
        /// <param name="strGuid"></param>
        /// <returns></returns>
        public DataProperty GetProperty(PropertyType type, string strGuid)
        {
            return GetPropertyInfo().GetProperty(type, strGuid);
        }

        /// <summary>
        /// 查询层位数据
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public SurfaceEntity GetSurfaceData(string guid)
        {
            // Single quotes are doubled so the guid stays inside the quoted literal, so a'b
            // becomes guid='a''b'. A null guid becomes guid=''.
            string strWhere = string.Format("guid='{0}'", (guid ?? string.Empty).Replace("'", "''"));
            System.Collections.Generic.List<SurfaceEntity> entityList;
            // Returns null both when the query fails and when it matches nothing. Otherwise only
            // the first match is returned.
            if (!_project.getEntityList(strWhere, out entityList))
            {
                return null;
            }

            if (entityList.Count == 0)
            {
                return null;
            }

            return entityList[0];
        }
    }
}
