/*
 * Base user control for property-setting panels. The constructor keeps the project, the property
 * guid, the default-style flag and the useOld flag so that subclasses can read property data
 * through GetPropertyInfo. Subclasses fill their UI by overriding the two virtual hooks, which
 * nothing in this class calls. The control also serves as its own window content.
 */
namespace GeologyVisual3D.Control
{
    using System;
    using System.Windows.Forms;
    using TGS.DataInterface.DataModel.Entity;
    using TGS.ModuleInterface.PropertyManager;
    using TGS.ModuleInterface.Window;
    using TGS.Utility;
    using TGSControl3D;
    using TGS3DBaseModule.Element;
    using TGS3DBaseModule.Proxy;
    using DevEx = DevExpress.XtraEditors;

    /// <summary>
    /// 属性设置界面虚基类
    /// </summary>
    public partial class BaseSettingControl : UserControl, ISettingControl, IWindowControl
    {
        protected bool m_bDefaultStyleParam = false;
        private TGSProjectManage.TGSProject _project;
        protected string _propertyGuid;
        /// <summary>
        /// Hands back the control instance itself, so a host can place this panel directly.
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }
        }

        public bool _UseOld = true;
        public BaseSettingControl(TGS3DElemProperty prop, string guid, bool bDefault, TGSProjectManage.TGSProject project, bool useOld)
        {
            _project = project;
            _propertyGuid = guid;
            m_bDefaultStyleParam = bDefault;
            _UseOld = useOld;
        }
        /// <summary>
        /// 属性信息
        /// </summary>
        /// <returns></returns>
        protected PropertyInfo GetPropertyInfo()
        {
            // Looks up the property data by the stored project's path on every call, so it needs
            // the project passed to the constructor to be non-null.
            return PropertyHelper.Instance.GetPropertyInfo(_project.getProjectPath());
        }

        /// <summary>
        /// 设置属性窗体数据
        /// </summary>
        protected virtual void InitControlData()
        {
        }

        /// <summary>
        /// 初始化UI数据
        /// </summary>
        protected virtual void InitUIData()
        {
        }

        /// <summary>
        /// This is null until a caller assigns it, so code that raises it must check for null
        /// first.
        /// </summary>
        public System.Action<string, TGS3DElemProperty> UpdatePropEvent = null;
    }
}
