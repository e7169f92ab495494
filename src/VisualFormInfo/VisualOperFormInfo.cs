/*
 * Holds the saved state of a 3D visualization window: display parameters, template, loaded
 * property guids and stratum comparison settings. SaveData writes the whole object to a file with
 * BinaryFormatter. LoadData reads it back through FormInfoBinder, which rejects types outside a
 * fixed set, and falls back to a default instance when the file is missing or reading fails.
 * Fields marked NonSerialized come back null after loading, so LoadData rebuilds the bind tag list
 * itself.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using TGS.Controls.Tree;
using TGS.DataInterface.DataModel.Entity;
using TGS.ModuleInterface.PropertyManager;
using TGS.Utility;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Proxy;
using DevUtils = DevExpress.Utils;

namespace GeologyVisual3D.VisualFormInfo
{
    /// <summary>
    /// Defaults for a new window: compass shown, colour bar and axis hidden, depth type 2, Z zoom
    /// 5, and a black background stored as an ARGB integer.
    /// </summary>
    [Serializable]
    public class BasicParam
    {
        public bool bColorBarShowFlag;

        public bool bCompassShowFlag;

        public bool bAxisShowFlag;

        public int iDepthType;

        public double dZAxisZoomRatio;

        public int iBackgroudColor;

        public bool bOrthogonalViewFlag;

        public BasicParam()
        {
            bColorBarShowFlag = false;
            bCompassShowFlag = true;
            bAxisShowFlag = false;
            iDepthType = 2;
            dZAxisZoomRatio = 5;
            iBackgroudColor = Color.Black.ToArgb();
            bOrthogonalViewFlag = false;
        }
    }

    /// <summary>
    /// Fields are saved by name and type, so changing them can stop older files from loading, in
    /// which case LoadData returns defaults.
    /// </summary>
    [Serializable]
    public class VisualOperFormInfo
    {
        /// <summary>
        /// 绑定信息list
        /// </summary>
        [NonSerialized]
        public BindTagList BindTagList;

        /// <summary>
        /// 工具窗体Guid
        /// </summary>
        public string FormGuid;

        /// <summary>
        /// 工具窗体名称
        /// </summary>
        public string FormName;

        /// <summary>
        /// 可视化模板(保存窗口布局)
        /// </summary>
        public Template.VisualTemplate visualTemplate;

        /// <summary>
        /// 基本参数信息
        /// </summary>
        public BasicParam objBasicParam = new BasicParam();

        /// <summary>
        /// 属性和视图控件的关系字典
        /// </summary>
        public Dictionary<PropertyType, HashSet<string>> checkedPropDict =
            new Dictionary<PropertyType, HashSet<string>>(); // 记录当前加载的属性类型及属性guid （用于点击）

        /// <summary>
        /// 操作数据窗体
        /// </summary>
        [NonSerialized]
        public IDataProxy3D dataProxy3D;

        /// <summary>
        /// 当前绑定属性guid
        /// </summary>
        public HashSet<string> setPropertyGuid = new HashSet<string>();

        /// <summary>
        /// 目标层位属性Guid
        /// </summary>
        public string strTargetStratumPropertyGuid = "";

        /// <summary>
        ///层位比较绑定井层位Guid
        /// </summary>
        public string strBenchmarkSurfacePropertyGuid = "";

        /// <summary>
        ///层位比较层顶面绑定的层位数据路径
        /// </summary>
        public string strBenchmarkSurfaceFilePath = "";

        /// <summary>
        /// 是否分层开采
        /// </summary>
        public bool bLevelFlag;

        /// <summary>
        /// 基准面高度值
        /// </summary>
        public double dBenchmarkZValue;

        public VisualOperFormInfo()
        {
            // Constructors do not run during deserialization, so LoadData has to assign this list
            // again after reading.
            BindTagList = new BindTagList();
        }

        /// <summary>
        /// 保存窗体信息
        /// </summary>
        /// <param name="formSavePath"></param>
        public void SaveData(string formSavePath)
        {
            if (String.IsNullOrEmpty(formSavePath))
                return;

            // FileMode.Create overwrites any existing file at the path. The using block closes the
            // stream even if serialization throws.
            using (FileStream fs = new FileStream(formSavePath, FileMode.Create))
            {
                BinaryFormatter bf = new BinaryFormatter();

                bf.Serialize(fs, this);
            }
        }

        /// <summary>
        /// 加载窗体信息
        /// </summary>
        /// <param name="formSavePath"></param>
        /// <returns></returns>
        public static VisualOperFormInfo LoadData(string formSavePath)
        {
            // A missing file is not treated as an error; the caller gets a fresh instance with
            // default settings.
            if (!File.Exists(formSavePath))
            {
                return new VisualOperFormInfo();
            }

            VisualOperFormInfo visualOperFormInfo;

            FileStream fs = new FileStream(formSavePath, FileMode.Open);

            try
            {
                // The binder limits which types the stream may create. A rejected type throws
                // SerializationException, which the catch below turns into a default instance.
                BinaryFormatter bf = new BinaryFormatter { Binder = new FormInfoBinder() };
                visualOperFormInfo = bf.Deserialize(fs) as VisualOperFormInfo;
                // If the stream held something other than a VisualOperFormInfo, the cast yields
                // null and this line throws, which also lands in the catch.
                visualOperFormInfo.BindTagList = new BindTagList();
            }
            catch (Exception exp)
            {
                visualOperFormInfo = new VisualOperFormInfo();
                LogHelper.Instance.Error("3D窗体序列化文件-" + exp);
            }

            fs.Close();

            return visualOperFormInfo;
        }

        /// <summary>
        /// 获取当前加载的层位数据Guid
        /// </summary>
        /// <returns></returns>
        public HashSet<string> GetSurfaceGuid()
        {
            // Returns the stored set itself, so changes made by the caller alter checkedPropDict.
            // Null means no surface properties are recorded.
            if (checkedPropDict.TryGetValue(PropertyType.TYPE_SURFACE, out HashSet<string> result))
                return result;
            return null;
        }
    }

    /// <summary>
    /// 窗体信息文件只还原本模块的类型、基础类型、枚举及其所用的泛型集合
    /// </summary>
    internal sealed class FormInfoBinder : SerializationBinder
    {
        /// <summary>
        /// These are open generic definitions. A closed type such as HashSet&lt;string&gt; passes
        /// when its definition is listed here and each type argument passes.
        /// </summary>
        private static readonly HashSet<Type> s_setCollectionType = new HashSet<Type>
        {
            typeof(List<>), typeof(Dictionary<,>), typeof(HashSet<>), typeof(KeyValuePair<,>)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Resolves the name as the stream records it. A name that cannot be resolved, or that
            // is not allowed, aborts deserialization with an exception.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("3D窗体序列化文件含有不允许的类型-" + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            // Arrays are judged by their element type, so string[] passes just as string does.
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);

            // 字典、集合序列化时带上的默认相等比较器
            bool bComparer = type.Assembly == typeof(object).Assembly && type.Name.EndsWith("EqualityComparer`1");
            // Beyond primitives, enums, string, Guid, Color and the listed collections, any type
            // declared in this module's own assembly is accepted, which is how VisualOperFormInfo
            // and BasicParam pass.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid) || type == typeof(Color)
                || bComparer || s_setCollectionType.Contains(type) || type.Assembly == typeof(FormInfoBinder).Assembly;
        }
    }
}
