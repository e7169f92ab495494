/*
 * Models one node of a display tree that ties a database record (TableName plus EID) to view data
 * such as visibility, ARGB colour, a colour-scale path and property Guids. Each node is linked
 * both ways: the constructors append the new node to its parent's Children and copy the parent's
 * UID into PUID. RemoveItem and the static Find methods work on a flat list of nodes passed in by
 * the caller. The Find methods scan that list in order, compare DataType plus string fields, and
 * return either the first match or every match. RemoveItem detaches a node and its descendants
 * from both the tree links and that list.
 */
namespace GeologyVisual3D
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 来自WellDataAssis中的TGS.ProjectTreeItem,保证序列化数据统一;并进行提炼,方便取中间数据、删除相关数据的操作。
    /// </summary>
    [Serializable]
    public class DS3DTreeItem
    {
        /// <summary>
        /// 唯一标识。
        /// </summary>
        public Guid UID { get; set; }

        /// <summary>
        /// 父节点PUID。
        /// </summary>
        public Guid PUID { get; set; }

        /// <summary>
        /// 父节点。
        /// </summary>
        public DS3DTreeItem Parent;

        /// <summary>
        /// 显示名，工区中节点树上的节点文本,也可用于属性时的类表名。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 别名。
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// 数据表名，与EID一起查找数据对象唯一值，属于工区数据库的表名。
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 数据表别名。
        /// </summary>
        public string TableAlias { get; set; }

        /// <summary>
        /// 数据分类类型。
        /// </summary>
        public NodeType DataType { get; set; }

        /// <summary>
        /// 是否显示。
        /// </summary>
        public bool Visibility { get; set; }

        /// <summary>
        /// 数据记录ID。
        /// </summary>
        public Guid EID { get; set; }

        /// <summary>
        /// 色标绝对路径标识。
        /// </summary>
        public string ColorTagPath { get; set; }

        /// <summary>
        /// 不同分类需要用到的颜色色标，当DataType=Segment时，因为存储的是井数据ID，所以用到井对象的PropertyGuid属性作唯一识别信息；
        /// DataType=wellCategory，因为它是渲染标号，当为-1时，没有标签渲染，不为-1时，可用标签渲染方式反查色标值。
        /// </summary>
        public string PropertyGuid { get; set; }

        /// <summary>
        /// 颜色值(ARGB)。
        /// </summary>
        public int ColorArgb { get; set; }

        /// <summary>
        /// 当DataType是visualCategory且为照片类型时，此字段存放照片色带所在属性页的Guid。
        /// </summary>
        public string strCorrelativePropertyGuid { get; set; }

        /// <summary>
        /// 子节点集。
        /// </summary>
        public List<DS3DTreeItem> Children = new List<DS3DTreeItem>();

        /// <summary>
        /// 构造节点，并挂接到父节点下。
        /// </summary>
        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, string tableName, string tableAlias, NodeType dataType, bool visibilty, Guid id)
        {
            // Every overload chains to this one, so each new node gets a fresh random UID. When a
            // parent is given, the node is appended to the end of the parent's Children before its
            // own fields are filled. With a null parent the node is a root and PUID keeps its
            // default Guid.Empty.
            Parent = parent;
            UID = Guid.NewGuid();
            if (Parent != null)
            {
                Parent.Children.Add(this);
                PUID = Parent.UID;
            }

            Name = name;
            Alias = alias;
            TableName = tableName;
            TableAlias = tableAlias;
            DataType = dataType;
            Visibility = visibilty;
            EID = id;
        }

        /// <summary>
        /// The other overloads only set more fields after the chained constructor has linked the
        /// node. Their string parameters come in different orders: this one and the twelve-argument
        /// one take propertyGuid first, while the ten- and eleven-argument ones take colorTagPath
        /// first. Swapping two string arguments still compiles but stores each value in the other
        /// field.
        /// </summary>
        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, string tableName, string tableAlias, NodeType dataType, bool visibilty, Guid id, string propertyGuid)
            : this(parent, name, alias, tableName, tableAlias, dataType, visibilty, id)
        {
            PropertyGuid = propertyGuid;
        }

        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, string tableName, string tableAlias, NodeType dataType, bool visibilty, Guid id, string propertyGuid, string strTempCorrelativePropertyGuid, int iColor, string colorTagPath)
            : this(parent, name, alias, tableName, tableAlias, dataType, visibilty, id)
        {
            PropertyGuid = propertyGuid;
            strCorrelativePropertyGuid = strTempCorrelativePropertyGuid;
            ColorArgb = iColor;
            ColorTagPath = colorTagPath;
        }

        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, string tableName, string tableAlias, NodeType dataType, bool visibilty, Guid id, string colorTagPath, string propertyGuid)
            : this(parent, name, alias, tableName, tableAlias, dataType, visibilty, id)
        {
            ColorTagPath = colorTagPath;
            PropertyGuid = propertyGuid;
        }

        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, string tableName, string tableAlias, NodeType dataType, bool visibilty, Guid id, string colorTagPath, string propertyGuid, string strTempCorrelativePropertyGuid)
            : this(parent, name, alias, tableName, tableAlias, dataType, visibilty, id)
        {
            ColorTagPath = colorTagPath;
            PropertyGuid = propertyGuid;
            strCorrelativePropertyGuid = strTempCorrelativePropertyGuid;
        }

        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, string tableName, string tableAlias, NodeType dataType, bool visibilty, Guid id, int colorArgb)
            : this(parent, name, alias, tableName, tableAlias, dataType, visibilty, id)
        {
            ColorArgb = colorArgb;
        }

        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, string tableName, string tableAlias, NodeType dataType, bool visibilty, Guid id, int colorArgb, string propertyGuid, int depthType = 0)
            : this(parent, name, alias, tableName, tableAlias, dataType, visibilty, id)
        {
            ColorArgb = colorArgb;
            PropertyGuid = propertyGuid;
        }

        /// <summary>
        /// Unlike the others, this overload takes dataType right after alias and puts tableName and
        /// tableAlias last with empty-string defaults. A call such as (parent, name, alias, type,
        /// true, id, guid, color) binds here, and the node gets TableName "" rather than null.
        /// </summary>
        public DS3DTreeItem(DS3DTreeItem parent, string name, string alias, NodeType dataType, bool visibilty, Guid id, string propertyGuid, int iColor, string tableName = "", string tableAlias = "", string strTempCorrelativePropertyGuid = "", string colorTagPath = "")
            : this(parent, name, alias, tableName, tableAlias, dataType, visibilty, id)
        {
            PropertyGuid = propertyGuid;
            strCorrelativePropertyGuid = strTempCorrelativePropertyGuid;
            ColorArgb = iColor;
            ColorTagPath = colorTagPath;
        }

        /// <summary>
        /// 依据当前唯一标识，删除此节点，并删除其下级所有节点。（比如删除“井”节点，并删除井下所有曲线、以及设置的标签信息）
        /// </summary>
        /// <param name="sourceItemList">移除目标列表。</param>
        /// <returns>成功/失败。</returns>
        public bool RemoveItem(List<DS3DTreeItem> sourceItemList)
        {
            // A null list returns false without touching the node's links.
            if (sourceItemList == null)
            {
                return false;
            }

            // With no == operator defined on this class, Find compares references, so this only
            // checks that this exact instance is in the list. A different node with equal fields
            // does not count. If the instance is absent, the method returns false and nothing
            // changes, children included.
            DS3DTreeItem curItem = sourceItemList.Find(f => f == this);
            if (curItem == null)
            {
                return false;
            }

            // Each child also removes itself from this.Children, so the loop runs over a copy. A
            // child missing from the list returns false early, and its own descendants are then
            // left in sourceItemList.
            foreach (DS3DTreeItem child in Children.ToArray())
            {
                child.RemoveItem(sourceItemList);
            }

            // After the loop, children that returned true have already removed themselves.
            // Clearing here also drops any child that returned false, so this node ends with no
            // children whatever the recursive calls returned.
            Children.Clear();
            // When this call comes from a parent's loop, the parent's Children still holds this
            // node because that loop runs on a copy, so it is removed here. PUID still holds the
            // old parent's UID after Parent is cleared.
            Parent?.Children.Remove(this);
            Parent = null;

            // List.Remove takes out only the first entry equal to this node, so a node added to
            // the list twice leaves one copy behind. Example: for the list [W, C1, C2], where C1
            // and C2 are children of W, W.RemoveItem removes C1, then C2, then W, leaving the list
            // empty and returning true.
            sourceItemList.Remove(this);
            return true;
        }

        /// <summary>
        /// 依据指定分类数据DataType和文本Name，查找指定节点(遍历)。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="nodeType">数据类型。</param>
        /// <param name="Name">节点名。</param>
        /// <returns>成功：DS3DTreeItem；失败：null。</returns>
        public static DS3DTreeItem FindItemByTypeName(List<DS3DTreeItem> sourceList, NodeType nodeType, string Name)
        {
            if (sourceList == null)
            {
                return null;
            }

            // Returns the first node in list order whose DataType matches and whose Name equals
            // the argument by ordinal, case-sensitive comparison. A null result means either no
            // match or a null list. Name must be set on every node of the matching type that is
            // reached before a match.
            foreach (DS3DTreeItem item in sourceList)
            {
                if (item.DataType == nodeType && item.Name.Equals(Name))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 依据指定分类数据DataType和文本Alias，查找指定节点(遍历)。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="nodeType">数据类型。</param>
        /// <param name="Alias">节点名。</param>
        /// <returns>成功：DS3DTreeItem；失败：null。</returns>
        public static DS3DTreeItem FindItemByTypeAlias(List<DS3DTreeItem> sourceList, NodeType nodeType, string Alias)
        {
            if (sourceList == null)
            {
                return null;
            }

            foreach (DS3DTreeItem item in sourceList)
            {
                // A node whose Alias is null throws here once its DataType matches; a type mismatch
                // skips the Equals call.
                if (item.DataType == nodeType && item.Alias.Equals(Alias))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 依据指定分类数据DataType、文本Alias和祖父节点名，查找指定节点(遍历)。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="nodeType">数据类型。</param>
        /// <param name="Alias">节点名。</param>
        /// <param name="ParentParentName">祖父节点名。</param>
        /// <returns>成功：DS3DTreeItem；失败：null。</returns>
        public static DS3DTreeItem FindItemByTypeAliasParentParentName(List<DS3DTreeItem> sourceList, NodeType nodeType, string Alias, string ParentParentName)
        {
            if (sourceList == null)
            {
                return null;
            }

            foreach (DS3DTreeItem item in sourceList)
            {
                // The && chain tests DataType and Alias before the parent links. The checks on
                // Parent and Parent.Parent keep root and first-level nodes from being
                // dereferenced, so such nodes never match. Example: node N under P under G matches
                // only when ParentParentName equals G.Name.
                if (item.DataType == nodeType && item.Alias.Equals(Alias) &&
                    item.Parent != null && item.Parent.Parent != null && item.Parent.Parent.Name.Equals(ParentParentName))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 依据指定表名TableName和节点文本名Name，查找指定节点(遍历)。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="nodeType">数据类型。</param>
        /// <param name="tableName">数据表名。</param>
        /// <param name="Name">节点名。</param>
        /// <returns>成功：DS3DTreeItem；失败：null。</returns>
        public static DS3DTreeItem FindItemByTypeTableName(List<DS3DTreeItem> sourceList, NodeType nodeType, string tableName, string Name)
        {
            if (sourceList == null)
            {
                return null;
            }

            foreach (DS3DTreeItem item in sourceList)
            {
                // The tableName argument is the receiver of Equals, so it must be non-null, while
                // a node with a null TableName simply fails to match. Name is compared the other
                // way round, so it must be set on nodes of the matching type.
                if (item.DataType == nodeType && item.Name.Equals(Name) && tableName.Equals(item.TableName))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 依据所给表的名称，遍历树节点，查找指定节点（List操作）。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="nodeType">数据类型。</param>
        /// <param name="tableName">数据表名。</param>
        /// <returns>成功：DS3DTreeItem列表；失败：null。</returns>
        public static List<DS3DTreeItem> FindItemByTypeTableName(List<DS3DTreeItem> sourceList, NodeType nodeType, string tableName)
        {
            if (sourceList == null)
            {
                return null;
            }

            List<DS3DTreeItem> resultList = new List<DS3DTreeItem>();
            foreach (DS3DTreeItem item in sourceList)
            {
                // Same table test as the single-result overload, but every match is collected in
                // list order. No match gives an empty list; only a null source list gives null.
                if (item.DataType == nodeType && tableName.Equals(item.TableName))
                {
                    resultList.Add(item);
                }
            }

            return resultList;
        }

        /// <summary>
        /// 依据指定分类数据DataType、文本Name、文本Alias，查找指定节点(遍历)。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="nodeType">数据类型。</param>
        /// <param name="Name">节点名。</param>
        /// <param name="Alias">节点别名。</param>
        /// <returns>成功：DS3DTreeItem；失败：null。</returns>
        public static DS3DTreeItem FindItemByTypeNameAlias(List<DS3DTreeItem> sourceList, NodeType nodeType, string Name, string Alias)
        {
            if (sourceList == null)
            {
                return null;
            }

            foreach (DS3DTreeItem item in sourceList)
            {
                // Name is read from the node and Alias from the argument. The Alias argument must
                // therefore not be null, while a node with a null Alias only fails to match.
                if (item.DataType == nodeType && item.Name.Equals(Name) && Alias.Equals(item.Alias))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// 依据色标绝对路径，查找引此色标的所有数据。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="colorTagPath">色标绝对路径。</param>
        /// <returns>成功：list；失败：null。</returns>
        public static List<DS3DTreeItem> FindListByColorTagPath(List<DS3DTreeItem> sourceList, string colorTagPath)
        {
            if (sourceList == null)
            {
                return null;
            }

            List<DS3DTreeItem> results = new List<DS3DTreeItem>();
            foreach (DS3DTreeItem entity in sourceList)
            {
                // Nodes without a colour-scale path are skipped by the null check, and a null
                // colorTagPath argument matches nothing, giving an empty list.
                if (entity.ColorTagPath != null && entity.ColorTagPath.Equals(colorTagPath))
                {
                    results.Add(entity);
                }
            }

            return results;
        }

        /// <summary>
        /// 依据指定分类数据DataType，查找指定节集列表(遍历)。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="nodeType">数据类型。</param>
        /// <returns>成功：DS3DTreeItem列表；失败：null。</returns>
        public static List<DS3DTreeItem> FindListByType(List<DS3DTreeItem> sourceList, NodeType nodeType)
        {
            if (sourceList == null)
            {
                return null;
            }

            List<DS3DTreeItem> resultList = new List<DS3DTreeItem>();
            foreach (DS3DTreeItem item in sourceList)
            {
                if (item.DataType == nodeType)
                {
                    resultList.Add(item);
                }
            }

            return resultList;
        }

        /// <summary>
        /// 依据指定分类属性的唯一Guid，查找对应的属性信息对象。
        /// </summary>
        /// <param name="sourceList">查找范围。</param>
        /// <param name="type">用户定义类型。</param>
        /// <param name="propertyGuid">属性guid。</param>
        /// <returns>成功：查找到的条目；失败：null。</returns>
        public static List<DS3DTreeItem> FindItemByTypePropertyGuid(List<DS3DTreeItem> sourceList, NodeType type, string propertyGuid)
        {
            // Unlike the other list searches, a null propertyGuid returns null rather than an
            // empty list, so callers see both null and empty results. Equals is called on the
            // argument, so nodes whose PropertyGuid is null never match.
            if (sourceList == null || propertyGuid == null)
            {
                return null;
            }

            List<DS3DTreeItem> resultList = new List<DS3DTreeItem>();
            foreach (DS3DTreeItem entity in sourceList)
            {
                if (type == entity.DataType && propertyGuid.Equals(entity.PropertyGuid))
                {
                    resultList.Add(entity);
                }
            }

            return resultList;
        }
    }
}
