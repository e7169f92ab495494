/*
 * Base for the style parameter classes. It carries the GUID key, the style type and the modified
 * flag that derived Set methods raise. It also provides a reflection-based copy and helpers that
 * look up a project's property info and fill a TGSCurveIndex from a tree node. Clone walks the
 * whole type chain, so fields declared in derived classes are copied as well.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TGS.DataInterface.DataModel;
using TGS.ModuleInterface.PropertyManager;
using TGSProjectManage;

namespace GeologyVisual3D.Template
{
    /// <summary>
    /// 样式参数基类
    /// </summary>
    [Serializable]
    public class BaseStyleParam
    {
        /// <summary>
        /// 样式GUID(属性节点或文件夹节点GUID)，作为模板字典的键
        /// </summary>
        public string m_strGuid = "";

        /// <summary>
        /// 样式类型
        /// </summary>
        public StyleType m_iType;

        /// <summary>
        /// 修改标记，设置函数置为true
        /// </summary>
        public bool m_bModify = false;

        /// <summary>
        /// 线宽备选项
        /// </summary>
        public static List<string> s_listLineWidth = new List<string> { "0.5", "1", "2", "3", "4", "5" };

        /// <summary>
        /// 深拷贝：列表成员也复制，修改副本不影响模板中保存的样式
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone leaves reference fields shared, so the loop below gives each generic
            // list field a list object of its own. The list elements and all other reference
            // fields stay shared with the source.
            object copy = MemberwiseClone();
            // It walks from the runtime type up to, but not including, object. DeclaredOnly makes
            // each field visit once, at the level that declares it.
            for (Type type = GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType.IsGenericType && field.GetValue(copy) is IList list)
                    {
                        // The old list is passed to the field type's constructor. For example, a
                        // List<string> of three names becomes a separate List<string> holding the
                        // same three names.
                        field.SetValue(copy, Activator.CreateInstance(field.FieldType, list));
                    }
                }
            }
            return copy;
        }

        /// <summary>
        /// 获取工程属性信息
        /// </summary>
        public PropertyInfo GetPropertyInfo(TGSProject project)
        {
            return PropertyHelper.Instance.GetPropertyInfo(project.getProjectPath());
        }

        /// <summary>
        /// 生成TGS参数
        /// </summary>
        public bool MakeTGSCurveIndex(DS3DTreeItem item, ref TGSCurveIndex index)
        {
            // Only a null item gives false, and then index is left untouched. Every other node
            // returns true after its names are copied.
            if (null == item)
                return false;
            index.Name = item.Name;
            index.NameAlias = item.Alias;
            index.TableName = item.TableName;
            index.TableAlias = item.TableAlias;
            switch (item.DataType)
            {
                case NodeType.Well:
                    index.WellName = item.Name;
                    break;
                case NodeType.Curve:
                case NodeType.Track:
                case NodeType.DepthPoint:
                case NodeType.WellSlice:
                    // For curve, track, depth point and well slice nodes, the well is the
                    // grandparent node. If either ancestor is missing, and for node types not
                    // listed, WellName keeps whatever index already held.
                    if (null != item.Parent && null != item.Parent.Parent)
                    {
                        index.WellName = item.Parent.Parent.Name;
                    }
                    break;
            }
            return true;
        }
    }
}
