/*
 * Keeps the settings shared by slice styles: frame transparency, colour mode, line width and
 * colour, start and end extension lengths, a list of property guid/type pairs and a list of
 * seismic guids. Each Set method stores its value and raises the inherited m_bModify flag, and the
 * derived ApplyStyleParam methods check that flag before they push anything to a 3D object. The
 * seismic helpers work together: GetSeismPathDepthType resolves a seismic guid to a file path and
 * depth type, SetProperty binds that seismic property's colour bar and name to a tree item and 3D
 * element, and SetPropertyAfterDeleteSeism clears the binding again.
 */
using System;
using	System.Collections.Generic;
using WellDataAssist.Data;
using ModuleInterface.Data.MetaData;
using Google.Protobuf;
using TGS;
using TGS.DataInterface.DataModel.Entity;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.PropertyManager.Property;
using TGS.Rendering;
using TGS.Template;
using TGS.Utility.Path;
using TGS3DBaseModule.Proxy;
using TGSControl3D;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    [Serializable]
    public class SliceStyleParam : BaseStyleParam
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SliceStyleParam()
        {
            #region 赋默认值
            // Transparency is read as a percentage: WellSliceStyleParam turns it into opacity as 1
            // - value / 100, so this default of 50 gives an opacity of 0.5.
            fFrameTransparence = 50.0f;
            iFrameColorStyle = ColorStyle.CS_UniformColor;
            fFrameLineWidth = 1.0f;
            // Colours are kept as ARGB integers and turned back into colours with Color.FromArgb
            // when a style is applied.
            iFrameLineColor = System.Drawing.Color.White.ToArgb();

            dSliceStartExtendLength = 0.0;
            dSliceEndExtendLength = 0.0;
            #endregion 赋默认值

            // Both lists start empty rather than null, so WellSliceStyleParam can read
            // listSeismGuid.Count directly; the Set methods below store whatever reference they
            // are given, so callers must not pass null.
            listPropertyGuidType = new List<PropertyGuidType>();
            listSeismGuid = new List<string>();
        }

        #region 边界
        /// <summary>
        /// 边界透明度。
        /// </summary>
        public float fFrameTransparence { get; set; }
        /// <summary>
        /// 设置边界透明度。
        /// </summary>
        /// <param name="value">边界透明度。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetFrameTransparence(float value)
        {
            fFrameTransparence = value;
            // Only the Set methods raise m_bModify; writing the auto-property directly changes the
            // value without marking the style as modified.
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 边界配色模式。
        /// </summary>
        public ColorStyle iFrameColorStyle { get; set; }
        /// <summary>
        /// 设置边界配色模式。
        /// </summary>
        /// <param name="value">边界配色模式。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetFrameColorStyle(ColorStyle value)
        {
            iFrameColorStyle = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 边界线宽。
        /// </summary>
        public float fFrameLineWidth { get; set; }
        /// <summary>
        /// 设置边界线宽。
        /// </summary>
        /// <param name="value">边界线宽。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetFrameLineWidth(float value)
        {
            fFrameLineWidth = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 边界颜色。
        /// </summary>
        public int iFrameLineColor { get; set; }
        /// <summary>
        /// 设置边界颜色。
        /// </summary>
        /// <param name="value">边界颜色。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetFrameLineColor(int value)
        {
            iFrameLineColor = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 剖面线起始延伸长度。
        /// </summary>
        public double dSliceStartExtendLength { get; set; }
        /// <summary>
        /// 设置剖面线起始延伸长度。
        /// </summary>
        /// <param name="value">剖面线起始延伸长度。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetSliceStartExtendLength(double value)
        {
            dSliceStartExtendLength = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 剖面线结束延伸长度。
        /// </summary>
        public double dSliceEndExtendLength { get; set; }
        /// <summary>
        /// 设置剖面线结束延伸长度。
        /// </summary>
        /// <param name="value">剖面线结束延伸长度。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetSliceEndExtendLength(double value)
        {
            dSliceEndExtendLength = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// Pairs a property guid string with its PropertyType; lists of these travel with the
        /// serialized style, so the struct is marked [Serializable] as well.
        /// </summary>
        [Serializable]
        public struct PropertyGuidType
        {
            public string strGuid;
            public PropertyType iType;
        }
        public List<PropertyGuidType> listPropertyGuidType { get; set; }
        /// <summary>
        /// 设置属性guid与类型对应关系。
        /// </summary>
        /// <param name="value">属性guid与类型对应关系。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetPropertyTypeToGuid(List<PropertyGuidType> value)
        {
            // The caller's list is stored as is, not copied, so later changes the caller makes to
            // that list show up in this style.
            listPropertyGuidType = value;
            m_bModify = true;
            return true;
        }

        //地震guid列表
        public List<String> listSeismGuid { get; set; }
        /// <summary>
        /// 设置地震guid列表。
        /// </summary>
        /// <param name="value">地震guid列表。</param>
        /// <returns>成功返回true，失败返回false。</returns>
        public bool SetSeismGuidList(List<string> value)
        {
            // WellSliceStyleParam binds only the last guid in this list when it applies the style.
            listSeismGuid = value;
            m_bModify = true;
            return true;
        }

        /// <summary>
        /// 边界配色方式列表
        /// </summary>
        public static List<ColorStyle> s_listColorStyle = new List<ColorStyle> { 
            ColorStyle.CS_UniformColor,
            ColorStyle.CS_White,
            ColorStyle.CS_Black
        };
        #endregion 边界

        /// <summary>
        /// 获得地震数据的深度类型和文件路径，返回true设置成功，否则返回false
        /// </summary>
        public bool GetSeismPathDepthType(TGSProject project, string strGuid, ref string seismPath, ref int iSeismDepthType)
        {
            // A null project or empty guid fails before any lookup; on every false return the ref
            // outputs are left exactly as the caller passed them.
            if (project == null || strGuid == string.Empty)
                return false;
            // The guid must first match one of the project's seismic properties; the depth type
            // handed back at the end comes from that property.
            SesmicProperty propSeism = GetPropertyInfo(project).GetProperty(PropertyType.PT_Seism, strGuid) as SesmicProperty;
            if (propSeism == null)
                return false;

            // The same guid is then used to ask the project for its seismic file entities.
            List<SesmicEntity> listFileEntity = new List<SesmicEntity>();
            //通过属性中绑定的地震guid,获得地震文件
            if (!project.getEntityList
                <SesmicEntity>(FileEntity.AskByGuid(strGuid),
                out listFileEntity))
                return false;
            if (listFileEntity == null)
                return false;

            // Each non-null entity overwrites seismPath, so with several matches the path of the
            // last one wins; with none, seismPath keeps the caller's value and the method still
            // returns true. Relative paths are resolved against the project directory.
            string strProjectPath = project.getProjectPath();
            foreach (IFileEntity fileEnt in listFileEntity)
            {
                if (fileEnt == null)
                    continue;
                seismPath = fileEnt.GetFilePath();
                if (!PathConvertor.IsAbsolutePath(seismPath))              
                    PathConvertor.ConvertRelPathToAbsPath(strProjectPath, fileEnt.GetFilePath(), ref seismPath);                
            }

            // The depth type enum is handed back as its int value.
            iSeismDepthType = (int)propSeism.DepthType;
            return true;
        }

        /// <summary>
        /// Binds a seismic property to a tree item and a 3D element: the item records the property
        /// guid and colour file name, and the element gets the colour bar and the property's
        /// display name. Bad arguments give false, but a guid that matches no seismic property
        /// still returns true with nothing changed.
        /// </summary>
        protected bool SetProperty(DS3DTreeItem item,
                                   BaseObject3D elem3D,
                                   TGSProject project,
                                   string strSeismPropertyGuid)
        {
            if (item == null || elem3D == null || project == null
                || string.IsNullOrEmpty(strSeismPropertyGuid))
            {
                return false;
            }

            SesmicProperty sesmicProperty = GetPropertyInfo(project).GetProperty(PropertyType.PT_Seism,
                                                                            strSeismPropertyGuid) as SesmicProperty;
            if (sesmicProperty != null)
            {
                //设置剖面属性
                item.strCorrelativePropertyGuid = sesmicProperty.Guid;

                string szColorFileName = "";
                float fProportion = 1.0f;
                // The colour bar lookup fills the colour file name through its ref argument, and
                // the item keeps that name as its ColorTagPath.
                ColorBarData colorBarData = ColorProxy3D.GetColorBarDataBySesmicProperty(
                    ref fProportion, ref szColorFileName, project, sesmicProperty);

                // 设置剖面色条
                item.ColorTagPath = szColorFileName;
                // The colour bar reaches the element as its protobuf byte form wrapped in a
                // DataParameter.
                elem3D.SetColorBarData(new DataParameter(colorBarData.ToByteArray()));
                //设置剖面别名
                elem3D.SetAlias(sesmicProperty.ShowName);
            }

            return true;
        }

        /// <summary>
        /// Undoes the binding made by SetProperty: clears the item's colour file and property guid
        /// and blanks the element's alias; the colour bar already given to the element is not
        /// touched here.
        /// </summary>
        protected bool SetPropertyAfterDeleteSeism(DS3DTreeItem item,
                                                    BaseObject3D elem3D)
        {
            if (item == null || elem3D == null)
            {
                return false;
            }

            //设置剖面属性
            item.ColorTagPath = "";
            item.strCorrelativePropertyGuid = null;

            //设置剖面别名
            elem3D.SetAlias("");

            return true;
        }
    }
}
