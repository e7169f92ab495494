// Stand-in for the program's 3D base module (TGS3DBaseModule): the base view form with its view commands,
// the base ribbon page form, the form info a view keeps, and the assist tables.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System.Linq;
using ModuleInteropData;
using ModuleInteropData.DataInterop;
using ModuleInteropData.EventInterop;
using TGS.Controls.Tree;
using TGS.ModuleInterface.EventCenter;
using TGS.ModuleInterface.PropertyManager;
using TGS.ModuleInterface.Window;
using TGS.Utility.ObjectSerialize;
using TGS3DBaseModule.Element;
using TGS3DBaseModule.Element.ElementAssist;
using TGS3DBaseModule.Element.ElementOper;
using TGS3DBaseModule.Element.ElemProperty;
using TGS3DBaseModule.ModuleBase;
using TGSProjectManage;

namespace TGS3DBaseModule
{
    public class TGS3DAssistStruct
    {
        public enum DataDepthType
        {
            DATATYPE_TVD = 0,
            DATATYPE_TWT = 1,
            DATATYPE_ANY = 2,
        }

        public enum ViewerPerspective
        {
            TGS3DVIEW_ABOVE = 0,
            TGS3DVIEW_BELOW = 1,
            TGS3DVIEW_EAST = 2,
            TGS3DVIEW_WEST = 3,
            TGS3DVIEW_SOUTH = 4,
            TGS3DVIEW_NORTH = 5,
        }

        public static Dictionary<int, string> s_mapViewDirectIntToCnName = new Dictionary<int, string>
        {
            { (int)ViewerPerspective.TGS3DVIEW_ABOVE, "从上看" },
            { (int)ViewerPerspective.TGS3DVIEW_BELOW, "从下看" },
            { (int)ViewerPerspective.TGS3DVIEW_EAST, "从东看" },
            { (int)ViewerPerspective.TGS3DVIEW_WEST, "从西看" },
            { (int)ViewerPerspective.TGS3DVIEW_SOUTH, "从南看" },
            { (int)ViewerPerspective.TGS3DVIEW_NORTH, "从北看" },
        };
    }

    /// <summary>Which scene decorations are shown.</summary>
    public struct BasicElemShow
    {
        public bool bColorBarShowFlag;
        public bool bAxisShowFlag;
        public bool bCompassShowFlag;
    }

    /// <summary>What a view keeps of its state; saved to the view's save path.</summary>
    public class FormInfo : BaseObjectSerialize
    {
        [NonSerialized]
        private SerializeHelper m_serializeHelper = new SerializeHelper();

        public BindTagList BindTagList { get; set; }
        public string FormGuid { get; set; }
        public int DepthType = (int)TGS3DAssistStruct.DataDepthType.DATATYPE_ANY;
        public double zScale = 5;
        public int ViewDirect = (int)TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_ABOVE;
        public bool bOrthogonalViewFlag;
        public int BackColor = Color.Black.ToArgb();
        public Dictionary<int, List<TGS3DBaseElem>> Elements = new Dictionary<int, List<TGS3DBaseElem>>();
        public Dictionary<int, List<string>> globalElemCheckLst = new Dictionary<int, List<string>>();
        public List<string> nonePropertyTagGuids = new List<string>();

        public TGS3DWellProperty globalWellProperty = new TGS3DWellProperty();

        public override SerializeHelper GetSerializeHelper()
        {
            return m_serializeHelper;
        }

        protected virtual TGS3DElemProperty CreateElemProperty(int type)
        {
            return TGS3DElemAssist.ElemPropertyInstatance(type);
        }

        /// <summary>Writes the view state and the elements with their styles; a subclass must not reach it through the virtual helper.</summary>
        protected override void AddItem()
        {
            m_serializeHelper.AddItem(FormGuid ?? "");
            m_serializeHelper.AddItem(DepthType);
            m_serializeHelper.AddItem(zScale);
            m_serializeHelper.AddItem(ViewDirect);
            m_serializeHelper.AddItem(bOrthogonalViewFlag);
            m_serializeHelper.AddItem(BackColor);
            m_serializeHelper.AddItem(globalWellProperty.SerializeData());
            m_serializeHelper.BeginAddItem();
            foreach (TGS3DBaseElem elem in Elements.Values.SelectMany(l => l).Where(e => e.Property != null))
            {
                m_serializeHelper.AddItem(elem.SerializeData());
                m_serializeHelper.AddItem(elem.Property.SerializeData());
            }
            m_serializeHelper.AddItem(m_serializeHelper.EndAddItem());
        }

        protected override void SetItem(List<SerializeItem> items)
        {
            FormGuid = items[0].ToString();
            DepthType = items[1].ToInt32();
            zScale = items[2].ToDouble();
            ViewDirect = items[3].ToInt32();
            bOrthogonalViewFlag = items[4].ToBoolean();
            BackColor = items[5].ToInt32();
            globalWellProperty.DeserializeData(items[6].ToSubItems()[0]);
            List<SerializeItem> elems = items[7].ToSubItems()[0].ToSubItems();
            for (int i = 0; i + 1 < elems.Count; i += 2)
            {
                TGS3DBaseElem elem = new TGS3DBaseElem("");
                elem.DeserializeData(elems[i].ToSubItems()[0]);
                elem.Property = CreateElemProperty(elem.type);
                if (elem.Property == null)
                {
                    continue;
                }
                elem.Property.DeserializeData(elems[i + 1].ToSubItems()[0]);
                if (!Elements.ContainsKey(elem.type))
                {
                    Elements[elem.type] = new List<TGS3DBaseElem>();
                }
                Elements[elem.type].Add(elem);
            }
        }

        /// <summary>The ribbon writes the Z ratio under this name; it is the same value as zScale.</summary>
        public double ZAxisZoomRatio
        {
            get { return zScale; }
            set { zScale = value; }
        }
    }

    /// <summary>The base of the module's ribbon page forms; the page is moved into the view's ribbon.</summary>
    public class TGS3DBaseRibbonForm : RibbonForm
    {
        public RibbonPage ribbonPage1;
        protected RibbonListenerWindow m_form;

        public TGS3DBaseRibbonForm()
        {
        }

        public TGS3DBaseRibbonForm(RibbonListenerWindow form)
        {
            m_form = form;
        }
    }

    /// <summary>The base 3D view: a ribbon above a panel holding the renderer, and the view commands.</summary>
    public class TGS3DViewForm : RibbonListenerWindow, IListener
    {
        public TGS3DBaseParam _param;
        public FormInfo _formInfo;
        public TGSProject _project;
        public TGS3DBaseRibbonForm _ribbonForm;
        protected RibbonControl ribbon;
        protected PanelControl panelControl1;
        public BasicElemShow m_stBasicElemShow;
        private Color m_settingBackColor;
        private string m_strSavePath;
        private readonly DataEventListener m_dataListener;

        public TGS3DViewForm(TGSProject project, string savePath)
        {
            _project = project;
            Text = "3D";
            Size = new Size(1100, 700);
            panelControl1 = new PanelControl { Dock = DockStyle.Fill };
            ribbon = new RibbonControl { Dock = DockStyle.Top };
            Controls.Add(panelControl1);
            Controls.Add(ribbon);
            m_dataListener = new DataEventListener(this);
        }

        protected virtual FormInfo LoadFormInfo(string formSavePath)
        {
            FormInfo formInfo = new FormInfo();
            SerializeHelper.LoadConfigFile<FormInfo>(formSavePath, formInfo);
            formInfo.BindTagList = new BindTagList();
            return formInfo;
        }

        /// <summary>The form info is saved to the save path when the view closes.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (!string.IsNullOrEmpty(m_strSavePath))
            {
                SerializeHelper.SaveConfigFile(m_strSavePath, _formInfo);
            }
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The ribbon page form goes with its view; the event centre then no longer calls it.
                EventHelper.Instance.RemoveListener(m_dataListener.GetEventIDs(), m_dataListener);
                _ribbonForm?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Refreshes every scene object, as any may use the discrete colour template tmlName, and redraws the view.</summary>
        protected virtual void RefreshDisperseColorTag(string tmlName)
        {
            foreach (TGSControl3D.BaseObject3D obj in _param.VisualCtrl.Objects)
            {
                obj.RefreshData();
            }
            Refresh3DView(true);
        }

        public PropertyInfo GetPropertyInfo()
        {
            return PropertyHelper.Instance.GetPropertyInfo(_project.getProjectPath());
        }

        #region events

        /// <summary>Hands the host's data-tree events to the view's handlers.</summary>
        private class DataEventListener : IListener
        {
            private readonly TGS3DViewForm m_form;

            public DataEventListener(TGS3DViewForm form)
            {
                m_form = form;
            }

            public int[] GetEventIDs()
            {
                return new[] { (int)EventType.INTEROP_CHECKTREENODE, (int)EventType.CommDeleteDataPropertyUpdate, (int)EventType.INTEROP_DATAPROPERTYREFRESH, (int)EventType.INTEROP_WELLFILTER };
            }

            public object Invoke(int key, object eArgs = null)
            {
                switch ((EventType)key)
                {
                    case EventType.INTEROP_CHECKTREENODE:
                        m_form.OnCheckedTreeNode((CheckTreeNodeArgs)eArgs);
                        break;
                    case EventType.CommDeleteDataPropertyUpdate:
                        m_form.DeleteDataProperty((DataPropertyArgs)eArgs);
                        break;
                    case EventType.INTEROP_DATAPROPERTYREFRESH:
                        m_form.RefreshDataProperty((DataPropertyArgs)eArgs);
                        break;
                    case EventType.INTEROP_WELLFILTER:
                        m_form.OnWellFilter((WellFilterArgs)eArgs);
                        break;
                }
                m_form.Refresh3DView(true);
                return true;
            }
        }

        public virtual int[] GetEventIDs()
        {
            return new[] { (int)EventType.INTEROP_DISPOSEFORM, (int)EventType.INTEROP_VIEWSPLIT, (int)EventType.INTEROP_VIEW2D3DPICKLIST, (int)EventType.INTEROP_FROM2DPICKLIST };
        }

        public virtual void RegistListener(IEventCenter eventCenter)
        {
            EventHelper.Instance.AddListener(GetEventIDs(), this);
        }

        public virtual void RemoveListener(IEventCenter eventCenter)
        {
            EventHelper.Instance.RemoveListener(GetEventIDs(), this);
        }

        /// <summary>Closes the view when the host disposes the form with this view's guid.</summary>
        public virtual object Invoke(int key, object eArgs = null)
        {
            if (key == (int)EventType.INTEROP_DISPOSEFORM && _formInfo != null && Equals(eArgs, _formInfo.FormGuid))
            {
                Close();
            }
            return true;
        }

        private IEnumerable<DataProperty> Props(DataProperty prop, IEnumerable<DataProperty> props)
        {
            return props ?? (prop != null ? new[] { prop } : new DataProperty[0]);
        }

        protected virtual void OnCheckedTreeNode(CheckTreeNodeArgs eArgs)
        {
            TGS3DBaseElemOper oper = _param.ElemTypeOper(eArgs.NodeTypeId);
            if (oper == null)
            {
                return;
            }
            foreach (DataProperty p in Props(eArgs.DataProperty, eArgs.DataPropertys))
            {
                oper.RespondCheck(eArgs.Checked, p);
                oper.RefreshMiddleWareElem(p.Guid);
            }
        }

        protected virtual void DeleteDataProperty(DataPropertyArgs args)
        {
            TGS3DBaseElemOper oper = _param.ElemTypeOper(args.NodeTypeId);
            foreach (DataProperty p in Props(args.DataProperty, args.DataProperties))
            {
                oper?.RespondDelete(p.Guid);
                RemoveDeletePropFromSlice(p.Guid);
            }
        }

        protected virtual void RefreshDataProperty(DataPropertyArgs args)
        {
            TGS3DBaseElemOper oper = _param.ElemTypeOper(args.NodeTypeId);
            if (oper != null && args.DataProperty != null)
            {
                oper.RespondRefreshProperty(args.DataProperty);
                oper.RefreshMiddleWareElem(args.DataProperty.Guid);
            }
        }

        protected virtual void OnWellFilter(WellFilterArgs eArgs)
        {
            TGS3DWellTopOper oper = _param.ElemTypeOper((int)ElementTypeID.WELLTOP) as TGS3DWellTopOper;
            if (eArgs.DataType == (int)ElementTypeID.WELLMARK && oper != null)
            {
                oper.RespondMarkWellCheck(eArgs.Check, eArgs.DataGuid, eArgs.WellCodeAndGuid);
                oper.RefreshMarkFolderMiddleWareElem(eArgs.DataGuid);
            }
        }

        public virtual void Modify(IList<ModifyParam> modifyDatas)
        {
            foreach (ModifyParam data in modifyDatas)
            {
                TGS3DBaseElemOper oper = _param.ElemTypeOper(data.Sign.TypeID);
                if (oper != null)
                {
                    oper.RespondRefreshData(data.Sign.InstanceID);
                    oper.RefreshMiddleWareElem(data.Sign.InstanceID);
                    RefreshSliceProjElemData(data.Sign.InstanceID);
                }
            }
            Refresh3DView(true);
        }

        public virtual ISettingControl[] GetSettingControls(InstanceSign sign)
        {
            TGS3DBaseElemOper oper = sign == null ? null : _param.ElemTypeOper(sign.TypeID);
            return oper?.GetSettingControls(sign.InstanceID);
        }

        /// <summary>Removes a deleted property from every polyline slice's projected list, and a slice left empty.</summary>
        protected void RemoveDeletePropFromSlice(string guid)
        {
            foreach (KeyValuePair<TGS3DPolyLineSliceOper, TGS3DBaseElem> slice in SliceElems())
            {
                if (slice.Key.RemoveVisualElem(slice.Value, guid))
                {
                    slice.Key.DeleteMiddleWareElem(slice.Value);
                    slice.Key.RemoveModuleElem(slice.Value, false, true);
                }
            }
        }

        /// <summary>Re-sends the projected data of every polyline slice after one projected object changed.</summary>
        protected void RefreshSliceProjElemData(string instanceId)
        {
            foreach (KeyValuePair<TGS3DPolyLineSliceOper, TGS3DBaseElem> slice in SliceElems())
            {
                slice.Key.UpdateProjElemData(slice.Value, instanceId);
            }
        }

        /// <summary>Every polyline slice element with its operator, listed first so that callers may remove elements.</summary>
        private List<KeyValuePair<TGS3DPolyLineSliceOper, TGS3DBaseElem>> SliceElems()
        {
            return _formInfo.Elements.SelectMany(pair => pair.Value.Select(elem => new KeyValuePair<TGS3DPolyLineSliceOper, TGS3DBaseElem>(_param.ElemTypeOper(pair.Key) as TGS3DPolyLineSliceOper, elem)))
                .Where(slice => slice.Key != null).ToList();
        }

        #endregion

        protected BELNEZAControl3D.BELNEZAView3D View
        {
            get { return _param.VisualCtrl.GetAttachView(); }
        }

        /// <summary>
        /// Loads the saved form info when the save path names a file, joins it to the parameters,
        /// applies it to the view and starts listening to the host's data events.
        /// </summary>
        protected void Init(string savePath)
        {
            m_strSavePath = savePath;
            if (!string.IsNullOrEmpty(savePath) && File.Exists(savePath))
            {
                _formInfo = LoadFormInfo(savePath);
            }
            _param.formInfo = _formInfo;
            EventHelper.Instance.AddListener(m_dataListener);
            m_stBasicElemShow.bColorBarShowFlag = false;
            m_stBasicElemShow.bAxisShowFlag = false;
            m_stBasicElemShow.bCompassShowFlag = true;
            BELNEZAControl3D.BELNEZAView3D view = View;
            view.ZScale = _formInfo.zScale;
            view.ViewDirect = _formInfo.ViewDirect;
            view.ParallelProjection = _formInfo.bOrthogonalViewFlag;
            view.BackColor = Color.FromArgb(_formInfo.BackColor);
            view.ColorBarVisible = m_stBasicElemShow.bColorBarShowFlag;
            view.AxisVisible = m_stBasicElemShow.bAxisShowFlag;
            view.CompassVisible = m_stBasicElemShow.bCompassShowFlag;
        }

        /// <summary>Opens the window settings; true when the user accepts them.</summary>
        public virtual bool OpenWindowSetDialog()
        {
            using (Form dlg = new Form { Text = "窗口设置", Size = new Size(300, 150), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                Button color = new Button { Text = "背景颜色", BackColor = View.BackColor, Bounds = new Rectangle(20, 20, 120, 28) };
                color.Click += (s, e) =>
                {
                    using (ColorDialog cd = new ColorDialog { Color = color.BackColor })
                    {
                        if (cd.ShowDialog() == DialogResult.OK)
                        {
                            color.BackColor = cd.Color;
                        }
                    }
                };
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Bounds = new Rectangle(100, 70, 80, 28) };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(190, 70, 80, 28) };
                dlg.Controls.AddRange(new System.Windows.Forms.Control[] { color, ok, cancel });
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                m_settingBackColor = color.BackColor;
                return true;
            }
        }

        /// <summary>Applies the accepted window settings to the view.</summary>
        protected void InitWindowSettingForm(TGS3DViewForm form)
        {
            form.View.BackColor = m_settingBackColor;
            form._formInfo.BackColor = m_settingBackColor.ToArgb();
            form.Refresh3DView(true);
        }

        /// <summary>Removes every scene object and element of the view and its checks, and tells the host's tree.</summary>
        public virtual void ClearAll3DElement()
        {
            _param.VisualCtrl.RemoveAllObjects();
            _formInfo.Elements.Clear();
            _formInfo.BindTagList.CheckTagDataGuidList.Clear();
            EventHelper.Instance.Invoke((int)EventType.INTEROP_REMOVE3DELEMENTFROMCONTROLTREE);
            Refresh3DView(true);
        }

        public void Refresh3DView(bool bAll)
        {
            _param.VisualCtrl.Invalidate();
            _param.VisualCtrl.Refresh();
        }

        public void menuItemReset_Click(object sender, EventArgs e)
        {
            View.FitAll(_param.VisualCtrl.Objects, _param.VisualCtrl.ClientSize);
            Refresh3DView(true);
        }

        public void SaveCameraDefaultView()
        {
            View.SaveDefaultView();
        }

        public void SetCameraDefaultView()
        {
            if (View.RestoreDefaultView())
            {
                _formInfo.ViewDirect = View.ViewDirect;
                _formInfo.bOrthogonalViewFlag = View.ParallelProjection;
            }
            Refresh3DView(true);
        }

        public void SetCameraParallelProjection(bool bParallel)
        {
            View.ParallelProjection = bParallel;
            _formInfo.bOrthogonalViewFlag = bParallel;
            Refresh3DView(true);
        }

        public void SetSliceVisualization(bool bVisible)
        {
            View.SliceVisible = bVisible;
            Refresh3DView(true);
        }

        private void SetViewDirect(TGS3DAssistStruct.ViewerPerspective direct)
        {
            View.ViewDirect = (int)direct;
            _formInfo.ViewDirect = (int)direct;
            View.FitAll(_param.VisualCtrl.Objects, _param.VisualCtrl.ClientSize);
            Refresh3DView(true);
        }

        public void menuItemOverLooking_Click(object sender, EventArgs e)
        {
            SetViewDirect(TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_ABOVE);
        }

        public void ViewFromBelow(object sender, EventArgs e)
        {
            SetViewDirect(TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_BELOW);
        }

        public void ViewFromEast(object sender, EventArgs e)
        {
            SetViewDirect(TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_EAST);
        }

        public void menuItemSideView_Click(object sender, EventArgs e)
        {
            SetViewDirect(TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_WEST);
        }

        public void menuItemFaceView_Click(object sender, EventArgs e)
        {
            SetViewDirect(TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_SOUTH);
        }

        public void ViewFromNorth(object sender, EventArgs e)
        {
            SetViewDirect(TGS3DAssistStruct.ViewerPerspective.TGS3DVIEW_NORTH);
        }

        public void ZAxisZoomRatioProcess(double dRatio)
        {
            View.ZScale = dRatio;
            Refresh3DView(true);
        }

        /// <summary>Switches the view and its objects to the depth type named "TVD", "TWT" or "ANY".</summary>
        public void DepthTypeSwitchProcess(string strDepthType)
        {
            TGS3DAssistStruct.DataDepthType depthType;
            if (!Enum.TryParse("DATATYPE_" + strDepthType, out depthType))
            {
                return;
            }
            _formInfo.DepthType = (int)depthType;
            foreach (TGSControl3D.BaseObject3D obj in _param.VisualCtrl.Objects)
            {
                obj.SetDepthType(0, (int)depthType);
                obj.RefreshData();
            }
            Refresh3DView(true);
        }

        public void SetColorBarVisibility(bool bVisible)
        {
            View.ColorBarVisible = m_stBasicElemShow.bColorBarShowFlag = bVisible;
            Refresh3DView(true);
        }

        public void SetAxisVisibility(bool bVisible)
        {
            View.AxisVisible = m_stBasicElemShow.bAxisShowFlag = bVisible;
            View.AutoSetAxisRange(_param.VisualCtrl.Objects);
            Refresh3DView(true);
        }

        public void SetCoorAxesVisibility(bool bVisible)
        {
            View.CompassVisible = m_stBasicElemShow.bCompassShowFlag = bVisible;
            Refresh3DView(true);
        }

        public void SaveImageToClipboard(string strFormat)
        {
            Clipboard.SetImage(_param.VisualCtrl.GetImage());
        }

        public void SaveImage(string strPath)
        {
            string ext = Path.GetExtension(strPath).ToLowerInvariant();
            using (Bitmap bmp = _param.VisualCtrl.GetImage())
            {
                bmp.Save(strPath, ext == ".bmp" ? ImageFormat.Bmp : ImageFormat.Jpeg);
            }
        }
    }
}
